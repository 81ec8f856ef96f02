/*
 * A static facade sends each log entry (type, class, method, message) to the sinks whose flags are
 * set in the shared log format: e-mail, Windows event log, text file, message box and a PostgreSQL
 * table. Settings live in static fields set through properties before logging. Each LogMessage
 * call reads them and builds a new writer for each enabled sink, so a change applies from the next
 * call. An entry passes only if its type is among the configured log types. Exception overloads
 * follow the InnerException chain and log one Error entry per level.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics;
using System.IO;
using Jalbeno.Framework.Tools;
using System.Windows.Forms;
using System.Net.Mail;
using Npgsql;


namespace Jalbeno.Framework.Logging
{
    public static class ts_Logging
    {
        #region Attribute und Wertzuweisung

        /// <summary>
        /// The default All lets every log type through the filter in LogMessage until LogType is
        /// set.
        /// </summary>
        private static LogTypes _logType = LogTypes.All;
        /// <summary>
        /// By default only the file sink is enabled.
        /// </summary>
        private static LogFormats _logFormat = LogFormats.File;
        private static FileFormats _fileFormat = FileFormats.txt;
        /// <summary>
        /// Recipient used only when the eMail flag is set in the log format.
        /// </summary>
        private static string _mailAddress = "support@vendor.example";
        /// <summary>
        /// Base path without extension, because ts_FileWriterTXT appends ".txt"; for example
        /// "C:\Logs\app" becomes "C:\Logs\app.txt".
        /// </summary>
        private static string _filePath = @"C:\";
        /// <summary>
        /// False appends each entry to an existing file; true replaces the file on every entry, so
        /// only the latest entry remains.
        /// </summary>
        private static bool _overwrite = false;

        /// <summary>
        /// Forwarded to every ts_LogToFile created in LogMessage.
        /// </summary>
        private static bool _withSchema = false;
        /// <summary>
        /// Connection data for the database sink; these stay empty until the DB properties are set.
        /// </summary>
        private static string _server = "";
        private static string _user = "";
        private static string _password = "";

        /// <summary>
        /// All settings are write-only except LogFormat, which LogMessageAndMessageBox reads and
        /// restores.
        /// </summary>
        public static bool WithSchema
        {
            set { _withSchema = value; }
        }
        /// <summary>
        /// A flag set: Error|Warning lets both of those types through.
        /// </summary>
        public static LogTypes LogType
        {
            set { _logType = value; }
        }
        /// <summary>
        /// Flags combine sinks: File|EvtLog writes each entry to both the file and the event log.
        /// </summary>
        public static LogFormats LogFormat
        {
            get { return _logFormat; }
            set { _logFormat = value; }

        }
        public static FileFormats FileFormat
        {
            set { _fileFormat = value; }
        }
        public static string MailAddress
        {
            set { _mailAddress = value; }
        }
        public static string FilePath
        {
            set { _filePath = value; }
        }
        public static string DBServer
        {
            set { _server = value; }
        }
        public static string DBUser
        {
            set { _user = value; }
        }
        public static string DBPassword
        {
            set { _password = value; }
        }
        public static bool Overwrite
        {
            set { _overwrite = value; }
        }

        #endregion
        #region zusätzliche Log-Methoden mit MessageBox-Ausgabe

        /// <summary>
        /// Adds the MBox flag to the shared format for a single call, so the entry also appears in
        /// a message box, then puts the previous format back.
        /// </summary>
        public static void LogMessageAndMessageBox(LogTypes logType, string cls, string method, string message)
        {
            LogFormats oldLogFormat = _logFormat;

            // If MBox is already set, there is nothing to restore and the call is passed straight
            // on.
            if ((_logFormat & LogFormats.MBox) != LogFormats.MBox)
            {
                _logFormat = _logFormat | LogFormats.MBox;
                LogMessage(logType, cls, method, message);
                //Altes zurücksetzen
                _logFormat = oldLogFormat;
            }
            else
            {
                LogMessage(logType, cls, method, message);
            }
        }

        public static void LogMessageAndMessageBox(System.Exception e)
        {
            // TargetSite is null for an exception that was never thrown; class and method stay empty.
            LogMessageAndMessageBox(LogTypes.Error, e.TargetSite?.ReflectedType.Name ?? "", e.TargetSite?.Name ?? "", e.Message);
        }
        #endregion
        #region Log - Ausgaben

        /// <summary>
        /// Missing class and method names are passed on as empty strings.
        /// </summary>
        public static void LogMessage(LogTypes logType, string message)
        {
            LogMessage(logType, "", "", message);
        }
        public static void LogMessage(LogTypes logType, string cls, string message)
        {
            LogMessage(logType, cls, "", message);
        }
        /// <summary>
        /// The prefix is empty, so the logged text is " " followed by e.Message, with a leading
        /// space.
        /// </summary>
        public static void LogMessage(Exception e)
        {
            LogMessage(e, String.Empty);
        }
        public static void LogMessage(Exception e, string message)
        {
            LogMessage(e, message, 0);
        }
        /// <summary>
        /// An exception with two nested inner exceptions gives three Error entries, outermost
        /// first, each tagged with its own TargetSite.
        /// </summary>
        private static void LogMessage(Exception e, string message, int level)
        {
            //Fehler loggen.
            LogMessage(LogTypes.Error, e.TargetSite?.ReflectedType.Name ?? "", e.TargetSite?.Name ?? "", message + " " + e.Message);

            //Falls Inner Exception vorhanden - diese auch noch loggen.
            if (e.InnerException != null)
            {
                // The caller's message is the prefix of each inner line too.
                LogMessage(e.InnerException, message, level + 1);
            }
        }
        /// <summary>
        /// An entry passes when all its flag bits are in _logType, or when _logType is All. With
        /// _logType = Error|Warning, Error passes and Info does not. The sinks run in the order
        /// mail, event log, file, message box, database. Because the message box blocks, the
        /// database row is written only after the box is closed.
        /// </summary>
        public static void LogMessage(LogTypes logType, string cls, string method, string message)
        {
            if ((_logType & logType) == logType || _logType == LogTypes.All)
            {
                if ((_logFormat & LogFormats.eMail) == LogFormats.eMail)
                {
                    // Each sink object is created per entry and keeps no state between calls.
                    ts_LogToMail mailWriter = new ts_LogToMail(logType, _mailAddress);
                    mailWriter.LogMessage(cls, method, message);
                    mailWriter = null;
                }
                if ((_logFormat & LogFormats.EvtLog) == LogFormats.EvtLog)
                {
                    ts_LogToEventLog evtLogWriter = new ts_LogToEventLog(logType);
                    evtLogWriter.LogMessage(cls, method, message);
                    evtLogWriter = null;
                }
                if ((_logFormat & LogFormats.File) == LogFormats.File)
                {
                    ts_LogToFile fileWriter = new ts_LogToFile(logType, _filePath, _fileFormat, _overwrite, _withSchema);
                    fileWriter.LogMessage(cls, method, message);
                    fileWriter = null;
                }
                if ((_logFormat & LogFormats.MBox) == LogFormats.MBox)
                {
                    ts_LogToMessageBox msgBoxWriter = new ts_LogToMessageBox(logType);
                    msgBoxWriter.LogMessage(cls, method, message);
                    msgBoxWriter = null;
                }
                if ((_logFormat & LogFormats.DB) == LogFormats.DB)
                {
                    ts_LogToDatabase msgDBWriter = new ts_LogToDatabase(logType, _server, _user, _password);
                    msgDBWriter.LogMessage(cls, method, message);
                    msgDBWriter = null;
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// Writes one row per entry. Each entry opens a new connection, and the using blocks dispose
    /// the connection and the command.
    /// </summary>
    public class ts_LogToDatabase : ITS_LogMessage
    {
        /// <summary>
        /// The table ts_log is created by ts_Logging.sql beside this file.
        /// </summary>
        private const string InsertSql = "INSERT INTO ts_log (log_time, log_type, class_name, method_name, message) VALUES (@time, @type, @cls, @method, @message)";

        private LogTypes _logType;
        private string _server;
        private string _user;
        private string _password;

        public ts_LogToDatabase(LogTypes logType, string server, string user, string password)
        {
            _logType = logType;
            _server = server;
            _user = user;
            _password = password;
        }

        /// <summary>
        /// Parameters are bound by name to the placeholders in InsertSql. The time is local
        /// DateTime.Now, and the type is stored as the enum's ToString text, for example "Error".
        /// </summary>
        public void LogMessage(string cls, string method, string message)
        {
            try
            {
                // Without a database name Npgsql connects to the database named like the user.
                NpgsqlConnectionStringBuilder connectionString = new NpgsqlConnectionStringBuilder { Host = _server, Username = _user, Password = _password };
                using (NpgsqlConnection connection = new NpgsqlConnection(connectionString.ConnectionString))
                using (NpgsqlCommand command = new NpgsqlCommand(InsertSql, connection))
                {
                    command.Parameters.AddWithValue("time", DateTime.Now);
                    command.Parameters.AddWithValue("type", _logType.ToString());
                    command.Parameters.AddWithValue("cls", cls);
                    command.Parameters.AddWithValue("method", method);
                    command.Parameters.AddWithValue("message", message);
                    // The connection opens only after all parameters are set. A failure in Open or
                    // in the insert leaves no row, and the catch keeps the exception from reaching
                    // the caller.
                    connection.Open();
                    command.ExecuteNonQuery();
                }
            }
            catch
            {
            }
        }
    }

    #region Event-Log

    /// <summary>
    /// The log type is accepted but not stored, so the entry type is the one WriteEntry uses when
    /// none is given.
    /// </summary>
    public class ts_LogToEventLog : ITS_LogMessage
    {
        /// <summary>
        /// Shared with the mail body and the message box: three lines holding the class, the module
        /// and the message.
        /// </summary>
        internal const string EventLogFormat = "Klasse: {0}\nModul: {1}\nMessage: {2}";

        public ts_LogToEventLog(LogTypes logType)
        {
        }

        public void LogMessage(string cls, string method, string message)
        {
            try
            {
                // Writes under the source "AppLogging". Registering a missing source can throw,
                // and any exception here is discarded.
                EventLog.WriteEntry("AppLogging", string.Format(EventLogFormat, cls, method, message));
            }
            catch
            {
            }
        }

    }
    #endregion
    #region File-Log

    /// <summary>
    /// Expands the format flags into a list and sends the entry to a writer for each format it
    /// supports.
    /// </summary>
    public class ts_LogToFile : ITS_LogMessage
    {
        private LogTypes _logType;
        private string _filePath;
        private bool _overwrite;
        private bool _withSchema;
        private List<FileFormats> _fileFormats;

        /// <summary>
        /// The three constructors differ only in defaults: overwrite and withSchema are false
        /// unless given.
        /// </summary>
        public ts_LogToFile(LogTypes logType, string filePath, FileFormats fileFormat)
        {
            LogType = logType;
            FilePath = filePath;
            Overwrite = false;
            WithSchema = false;

            _fileFormats = new List<FileFormats>();
            InitFormats(fileFormat);
        }

        public ts_LogToFile(LogTypes logType, string filePath, FileFormats fileFormat, bool overwrite)
        {
            LogType = logType;
            FilePath = filePath;
            Overwrite = overwrite;
            WithSchema = false;

            _fileFormats = new List<FileFormats>();
            InitFormats(fileFormat);
        }

        public ts_LogToFile(LogTypes logType, string filePath, FileFormats fileFormat, bool overwrite, bool withSchema)
        {
            LogType = logType;
            FilePath = filePath;
            Overwrite = overwrite;
            WithSchema = withSchema;

            _fileFormats = new List<FileFormats>();
            InitFormats(fileFormat);
        }

        private bool WithSchema
        {
            get { return _withSchema; }
            set { _withSchema = value; }
        }
        private string FilePath
        {
            get { return _filePath; }
            set { _filePath = value; }
        }
        private bool Overwrite
        {
            get { return _overwrite; }
            set { _overwrite = value; }
        }
        private LogTypes LogType
        {
            get { return _logType; }
            set { _logType = value; }
        }

        /// <summary>
        /// Splits the flag value in a fixed order: csv, html, mdb, pdf, rtf, txt, xls, xml. For
        /// example, txt|csv gives [csv, txt].
        /// </summary>
        private void InitFormats(FileFormats fileFormat)
        {
            if ((fileFormat & FileFormats.csv) == FileFormats.csv)
            {
                _fileFormats.Add(FileFormats.csv);
            }
            if ((fileFormat & FileFormats.html) == FileFormats.html)
            {
                _fileFormats.Add(FileFormats.html);
            }
            if ((fileFormat & FileFormats.mdb) == FileFormats.mdb)
            {
                _fileFormats.Add(FileFormats.mdb);
            }
            if ((fileFormat & FileFormats.pdf) == FileFormats.pdf)
            {
                _fileFormats.Add(FileFormats.pdf);
            }
            if ((fileFormat & FileFormats.rtf) == FileFormats.rtf)
            {
                _fileFormats.Add(FileFormats.rtf);
            }
            if ((fileFormat & FileFormats.txt) == FileFormats.txt)
            {
                _fileFormats.Add(FileFormats.txt);
            }
            if ((fileFormat & FileFormats.xls) == FileFormats.xls)
            {
                _fileFormats.Add(FileFormats.xls);
            }
            if ((fileFormat & FileFormats.xml) == FileFormats.xml)
            {
                _fileFormats.Add(FileFormats.xml);
            }
        }

        /// <summary>
        /// Only txt has a case in the switch, so the other formats in the list are passed over
        /// without output.
        /// </summary>
        public void LogMessage(string cls, string method, string message)
        {
            ts_FileWriterTXT txtw = null;

            foreach (FileFormats fileformat in _fileFormats)
            {
                switch (fileformat)
                {
                    case FileFormats.txt:
                        // A new text writer per entry. It receives the path, the type and the
                        // overwrite setting, but not withSchema.
                        txtw = new ts_FileWriterTXT(FilePath, LogType, Overwrite);
                        txtw.LogMessage(cls, method, message);
                        break;
                }
                txtw = null;
            }
        }
    }

    /// <summary>
    /// Formats one line per entry and writes it to FilePath + ".txt". Checks on the path come
    /// first, and any that fails drops the entry without an error.
    /// </summary>
    public class ts_FileWriterTXT : ITS_LogMessage
    {
        private const string fileExt = ".txt";
        private string _filePath;
        private bool _overwrite;
        private LogTypes _logType;

        public ts_FileWriterTXT(string filePath, LogTypes logType, bool overwrite)
        {
            FilePath = filePath;
            Overwrite = overwrite;
            LogType = logType;
        }

        private string FilePath
        {
            get { return _filePath; }
            set { _filePath = value; }
        }
        private bool Overwrite
        {
            get { return _overwrite; }
            set { _overwrite = value; }
        }
        private LogTypes LogType
        {
            get { return _logType; }
            set { _logType = value; }
        }

        /// <summary>
        /// cls and method must not be null, because PadRight is called on them below.
        /// </summary>
        public void LogMessage(string cls, string method, string message)
        {
            //Dateiname formatieren..
            string logFile = FilePath + fileExt;

            //Info über Datei besorgen
            FileInfo fileInfo = new FileInfo(logFile);
            // An empty file name leaves nothing to write to, so the entry is dropped.
            if (fileInfo.Name == String.Empty)
            {
                return;
            }

            //Pfad prüfen
            DirectoryInfo dirInfo = new DirectoryInfo(fileInfo.Directory.ToString());
            // A missing directory is not created; the entry is dropped instead.
            if (!dirInfo.Exists)
            {
                return;
            }
            // The entry is dropped when ts_FileTools.WriteAccessGranted reports false for the
            // directory.
            if (!ts_FileTools.WriteAccessGranted(dirInfo))
            {
                return;
            }

            //Vorhandene Datei testen
            if (fileInfo.Exists && fileInfo.IsReadOnly)
            {
                // An existing read-only file is left untouched.
                return;
            }

            StringBuilder logText = new StringBuilder();
            // The timestamp uses the "G" pattern of the current culture, followed by " - ".
            logText.Append(String.Format("{0:G}", DateTime.Now) + " - ");

            //Log-Typen
            string logTypeStr = "";
            // A combined or unlisted LogType matches no case and leaves the label empty.
            switch (LogType)
            {
                case LogTypes.Critical:
                    // The labels are padded to a common width so the Klasse column lines up.
                    logTypeStr = "Kritisch: ";
                    break;
                case LogTypes.Error:
                    logTypeStr = "Fehler:   ";
                    break;
                case LogTypes.Info:
                    logTypeStr = "Info:     ";
                    break;
                case LogTypes.Warning:
                    logTypeStr = "Warnung:  ";
                    break;
            }
            logText.Append(logTypeStr);
            // Short names are padded to fixed widths, for example "Order" gets 20 trailing spaces.
            // Longer names are not cut, so later columns shift.
            logText.Append("Klasse: " + cls.PadRight(25));
            logText.Append("Methode: " + method.PadRight(50));
            logText.Append("Message: " + message);

            TextWriter textWriter = null;
            try
            {
                // Existing file with Overwrite: truncate. Existing file without it: append. No
                // file: create. All three use Encoding.Default.
                if (fileInfo.Exists)
                {
                    if (Overwrite)
                    {
                        textWriter = new StreamWriter(fileInfo.FullName, false, Encoding.Default);
                    }
                    else
                    {
                        textWriter = new StreamWriter(fileInfo.FullName, true, Encoding.Default);
                    }
                }
                else
                {
                    textWriter = new StreamWriter(fileInfo.FullName, false, Encoding.Default);
                }
            }
            catch (Exception)
            {
            }

            // If the file could not be opened, textWriter is still null and the entry is lost.
            if (textWriter != null)
            {
                textWriter.WriteLine(logText.ToString());
                textWriter.Close();
                textWriter.Dispose();
            }
            textWriter = null;
        }
    }
    #endregion
    #region Mail-Log

    /// <summary>
    /// Sends one e-mail per entry to the configured address.
    /// </summary>
    public class ts_LogToMail : ITS_LogMessage
    {
        private LogTypes _logType;
        private string _address;

        public ts_LogToMail(LogTypes logType, string address)
        {
            _logType = logType;
            _address = address;
        }

        public void LogMessage(string cls, string method, string message)
        {
            try
            {
                // Host, port and sender come from system.net/mailSettings/smtp in the
                // application's configuration; any failure is swallowed as in the event log.
                using (MailMessage mail = new MailMessage())
                using (SmtpClient client = new SmtpClient())
                {
                    // An empty or malformed address makes Add throw, and the catch below discards
                    // that exception.
                    mail.To.Add(_address);
                    // The subject is the log type and the class, for example "Error:
                    // OrderService".
                    mail.Subject = String.Format("{0}: {1}", _logType, cls);
                    mail.Body = String.Format(ts_LogToEventLog.EventLogFormat, cls, method, message);
                    client.Send(mail);
                }
            }
            catch
            {
            }
        }
    }
    #endregion
    #region Message-Log

    /// <summary>
    /// Shows each entry in a modal box whose caption is the log type name.
    /// </summary>
    public class ts_LogToMessageBox : ITS_LogMessage
    {
        private LogTypes _logType;

        public ts_LogToMessageBox(LogTypes logType)
        {
            _logType = logType;
        }

        public void LogMessage(string cls, string method, string message)
        {
            // None stays the icon for any log type that matches no case.
            MessageBoxIcon icon = MessageBoxIcon.None;
            switch (_logType)
            {
                case LogTypes.Critical:
                case LogTypes.Error:
                    icon = MessageBoxIcon.Error;
                    break;
                case LogTypes.Warning:
                    icon = MessageBoxIcon.Warning;
                    break;
                case LogTypes.Info:
                    icon = MessageBoxIcon.Information;
                    break;
            }
            // Show blocks until the box is closed.
            MessageBox.Show(String.Format(ts_LogToEventLog.EventLogFormat, cls, method, message), _logType.ToString(), MessageBoxButtons.OK, icon);
        }
    } 
    #endregion
}
