/*
 * Runs the static ts_Logging against its outputs: a text file, the event log, mail, a PostgreSQL
 * table and a message box. All settings are static, so Configure resets every file-related
 * property before each logging call. Each test instance has its own temporary directory and a GUID
 * message text, which tells its entries apart from those of other runs. Dispose deletes the
 * directory. LogLines reads back what the file target wrote.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Jalbeno.Framework.Logging;
using Jalbeno.Framework.Tools;
using Npgsql;
using Xunit;

namespace Jalbeno.Framework.Tests
{
    // The servers come from tests/run.sh (JALBENO_TEST_*, App.config, MONO_EVENTLOG_TYPE, DISPLAY).
    public class LoggingTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for every test, so each test gets a fresh directory and
        /// message text.
        /// </summary>
        private readonly string m_dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
        private readonly string m_text = Guid.NewGuid().ToString();

        private string LogFile => Path.Combine(m_dir, "log");

        public void Dispose() => Directory.Delete(m_dir, true);

        /// <summary>
        /// Every setting is assigned on each call, because values left by an earlier test would
        /// otherwise still apply.
        /// </summary>
        private void Configure(LogFormats format, LogTypes types = LogTypes.All, bool overwrite = false)
        {
            ts_Logging.LogFormat = format;
            ts_Logging.LogType = types;
            ts_Logging.FileFormat = FileFormats.txt;
            ts_Logging.FilePath = LogFile;
            ts_Logging.Overwrite = overwrite;
        }

        /// <summary>
        /// FilePath has no extension, and with FileFormats.txt the log is expected at FilePath +
        /// ".txt". If the file is missing, nothing was logged and the result is an empty array.
        /// </summary>
        private string[] LogLines() => File.Exists(LogFile + ".txt") ? File.ReadAllLines(LogFile + ".txt") : new string[0];

        private static string Env(string name) => Environment.GetEnvironmentVariable("JALBENO_TEST_" + name);

        [Fact]
        public void LogMessage_File_WritesLineWithTimeLabelClassMethodMessage()
        {
            Configure(LogFormats.File);
            ts_Logging.LogMessage(LogTypes.Warning, "Kunde", "Speichern", m_text);

            var line = Assert.Single(LogLines());
            // Splitting only at the first " - " separates the timestamp from the rest. The rest
            // holds the German type label, the class padded to 25 characters, the method padded to
            // 50 and then the message.
            var parts = line.Split(new[] { " - " }, 2, StringSplitOptions.None);
            Assert.True(DateTime.Now - DateTime.Parse(parts[0]) < TimeSpan.FromMinutes(1));
            Assert.Equal("Warnung:  Klasse: " + "Kunde".PadRight(25) + "Methode: " + "Speichern".PadRight(50) + "Message: " + m_text, parts[1]);
        }

        [Fact]
        public void LogMessage_Exception_LogsItAndEachInnerOne()
        {
            Configure(LogFormats.File);
            // The outer exception and its inner exception each give one line. The first line joins
            // the given text and the outer message with a space.
            ts_Logging.LogMessage(new Exception("aussen", new Exception("innen")), m_text);

            var lines = LogLines();
            Assert.Equal(2, lines.Length);
            Assert.EndsWith("Message: " + m_text + " aussen", lines[0]);
            Assert.EndsWith(" innen", lines[1]);
        }

        /// <summary>
        /// The enabled types act as a mask. For example, All without Info lets Critical through but
        /// blocks Info.
        /// </summary>
        [Theory]
        [InlineData(LogTypes.Error, LogTypes.Warning, false)]
        [InlineData(LogTypes.Error | LogTypes.Warning, LogTypes.Warning, true)]
        [InlineData(LogTypes.Warning, LogTypes.Error | LogTypes.Warning, false)] // a combined type needs all its bits
        [InlineData(LogTypes.All & ~LogTypes.Info, LogTypes.Critical, true)]
        [InlineData(LogTypes.All & ~LogTypes.Info, LogTypes.Info, false)]
        public void LogMessage_PassesOnlyEnabledTypes(LogTypes enabled, LogTypes type, bool written)
        {
            Configure(LogFormats.File, enabled);
            ts_Logging.LogMessage(type, "Kunde", "Speichern", m_text);

            Assert.Equal(written ? 1 : 0, LogLines().Length);
        }

        [Theory]
        [InlineData(false, 2)]
        [InlineData(true, 1)]
        public void LogMessage_File_OverwriteKeepsOnlyLastLine(bool overwrite, int lines)
        {
            // With overwrite on, each message replaces the file, so only the last line is left.
            // Otherwise messages are appended.
            Configure(LogFormats.File, overwrite: overwrite);
            ts_Logging.LogMessage(LogTypes.Info, "Kunde", "Speichern", "erste");
            ts_Logging.LogMessage(LogTypes.Info, "Kunde", "Speichern", m_text);

            Assert.Equal(lines, LogLines().Length);
            Assert.EndsWith(m_text, LogLines().Last());
        }

        [Fact]
        public void WriteAccessGranted_OnlyWhereAFileCanBeCreated()
        {
            // A missing directory or one where no file can be created, such as /proc, reports no
            // write access.
            Assert.True(ts_FileTools.WriteAccessGranted(new DirectoryInfo(m_dir)));
            Assert.False(ts_FileTools.WriteAccessGranted(new DirectoryInfo("/proc")));
            Assert.False(ts_FileTools.WriteAccessGranted(new DirectoryInfo(Path.Combine(m_dir, "fehlt"))));
        }

        [Theory]
        [InlineData("", "Id", "keine Datenklasse")]
        [InlineData("Person", "", "keine Spalte")]
        public void DataFilter_RemoveWithoutNameLogsWarning(string dataClass, string column, string text)
        {
            Configure(LogFormats.File, LogTypes.Warning);
            // An empty data class or column name makes RemoveFilterValue log a warning, naming
            // ts_DataFilter and the reason, instead of throwing.
            new ts_DataFilter("Suche").RemoveFilterValue(dataClass, column);

            var line = Assert.Single(LogLines());
            Assert.Contains("Warnung:  Klasse: ts_DataFilter", line);
            Assert.Contains(text, line);
        }

        [Fact]
        public void LogMessage_EvtLog_WritesEntry()
        {
            Configure(LogFormats.EvtLog);
            ts_Logging.LogMessage(LogTypes.Error, "Kunde", "Speichern", m_text);

            // The entry is found through the log registered for the source "AppLogging". Its
            // message lines are joined with "\n".
            var log = new EventLog(EventLog.LogNameFromSourceName("AppLogging", "."));
            Assert.Contains(log.Entries.Cast<EventLogEntry>(), e => e.Message == "Klasse: Kunde\nModul: Speichern\nMessage: " + m_text);
        }

        [Fact]
        public void LogMessage_EMail_SendsMailToAddress()
        {
            Configure(LogFormats.eMail);
            ts_Logging.MailAddress = "support@example.test";
            ts_Logging.LogMessage(LogTypes.Error, "Kunde", "Speichern", m_text);

            // The mail is read from the Maildir "new" folder, and Single picks the one mail
            // carrying this run's GUID.
            var mail = Directory.GetFiles(Path.Combine(Env("MAILDIR"), "new")).Select(File.ReadAllText).Single(m => m.Contains(m_text));
            Assert.Contains("To: support@example.test", mail);
            Assert.Contains("Subject: Error: Kunde", mail);
            Assert.Contains("Modul: Speichern", mail);
        }

        [Fact]
        public async Task LogMessage_DB_InsertsRowOnly()
        {
            Configure(LogFormats.DB);
            ts_Logging.DBServer = Env("PGHOST");
            ts_Logging.DBUser = Env("PGUSER");
            ts_Logging.DBPassword = Env("PGPASSWORD");
            // DB must be its own bit: one holding the MBox bit too would block on a message box.
            var logging = Task.Run(() => ts_Logging.LogMessage(LogTypes.Info, "Kunde", "Speichern", m_text));
            Assert.Same(logging, await Task.WhenAny(logging, Task.Delay(20000)));

            var csb = new NpgsqlConnectionStringBuilder { Host = Env("PGHOST"), Username = Env("PGUSER"), Password = Env("PGPASSWORD") };
            using (var connection = new NpgsqlConnection(csb.ConnectionString))
            using (var command = new NpgsqlCommand("SELECT log_type || class_name || method_name FROM ts_log WHERE message = @m", connection))
            {
                command.Parameters.AddWithValue("m", m_text);
                connection.Open();
                Assert.Equal("InfoKundeSpeichern", command.ExecuteScalar());
            }
        }

        [Fact]
        public void LogMessageAndMessageBox_ShowsBoxAndRestoresFormat()
        {
            Configure(LogFormats.None);
            string caption = null;
            // This background thread waits until the message box opens as a form, reads its
            // caption and closes it through Invoke on the box's own thread. That lets
            // LogMessageAndMessageBox return. IsBackground keeps the thread from holding the
            // process open if no box ever appears.
            var closer = new Thread(() =>
            {
                while (Application.OpenForms.Count == 0)
                    Thread.Sleep(50);
                var box = Application.OpenForms[0];
                box.Invoke((Action)(() =>
                {
                    caption = box.Text;
                    box.Close();
                }));
            }) { IsBackground = true };
            closer.Start();
            ts_Logging.LogMessageAndMessageBox(LogTypes.Warning, "Kunde", "Speichern", m_text);

            // The caption is the English type name. LogFormat is back to None afterwards, so the
            // method changes the format only for the duration of the call.
            Assert.Equal("Warning", caption);
            Assert.Equal(LogFormats.None, ts_Logging.LogFormat);
        }
    }
}
