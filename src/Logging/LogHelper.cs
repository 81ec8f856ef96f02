/*
 * Defines flag-style values for log message types, file formats and log output targets, plus an
 * interface for receiving a log message tagged with class and method names.
 */
using System;

namespace Jalbeno.Framework.Logging
{
    public enum LogTypes
    {
        None = 0,
        Info = 1,
        Error = 2,
        Warning = 4,
        /// <summary>
        /// Info, Error, Warning and Critical are single bits, so All is 1+2+4+8 = 15.
        /// </summary>
        Critical = 8,
        All = 15
    }

    [Flags]
    public enum FileFormats
    {
        csv = 1,
        html = 2,
        mdb = 4,
        pdf = 8,
        rtf = 16,
        txt = 32,
        xls = 64,
        xml = 128
    }

    public interface ITS_LogMessage
    {
        void LogMessage(string cls, string method, string message);
    }

    public enum LogFormats
    {
        None = 0,
        File = 1,
        eMail = 2,
        MBox = 4,
        EvtLog = 8,
        DB = 16,
    }
}
