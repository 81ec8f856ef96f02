namespace Jalbeno.Framework.Tools
{
    /// <summary>
    /// Anzeige von Startzeiten, Endzeiten, oder beidem.
    /// </summary>
    public enum ShowTimes
    {
        Start,
        End,
        Both
    }
}
