-- Log table for ts_LogToDatabase (LogFormats.DB), in the database named like the logging user.
CREATE TABLE IF NOT EXISTS ts_log
(
    id          serial PRIMARY KEY,
    log_time    timestamp NOT NULL,
    log_type    varchar(20) NOT NULL,
    class_name  varchar(255) NOT NULL,
    method_name varchar(255) NOT NULL,
    message     text NOT NULL
);
