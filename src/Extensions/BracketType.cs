/*
 * Declares the bracket kinds: default, square, curly and chevron.
 */
namespace Jalbeno.Framework.Extensions
{
    public enum BracketType
    {
        Default,
        Square,
        Curly,
        Chevron
    }
}
