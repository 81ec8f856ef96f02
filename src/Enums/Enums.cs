namespace Jalbeno.Framework.Enums
{
    /// <summary>
    /// Horizontale Ausrichtung
    /// </summary>
    public enum HAlign
    {
        Left,
        Center,
        Right
    }

    /// <summary>
    /// Wichtigkeit
    /// </summary>
    public enum Importance
    {
        Low,
        Medium,
        High
    }
}
