namespace Jalbeno.Framework.Logging
{
    /// <summary>
    /// Values are separate bits, so several log types can be combined into one value.
    /// </summary>
    public enum LogTypes
    {
        None = 0,
        Info = 1,
        Error = 2,
        Warning = 4,
        Critical = 8,
        All = 21
    }

    public enum LogFormats
    {
        None = 0,
        File = 1,
        eMail = 2,
        MBox = 4,
        EvtLog = 8,
        DB = 22,
    }
}
