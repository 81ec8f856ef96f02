/*
 * A tab stop holds a position, an alignment and a fill character; the constructor sets all three,
 * and they can be changed afterwards.
 */
namespace Jalbeno.Framework.Document
{
    public class Tabstop
    {
        public Tabstop(double position, TabstopAlignment alignment, FillCharacter fillCharacter)
        {
            Position = position;
            Alignment = alignment;
            FillCharacter = fillCharacter;
        }
        public double Position { get; set; }
        public TabstopAlignment Alignment { get; set; }
        public FillCharacter FillCharacter { get; set; }
    }
}
