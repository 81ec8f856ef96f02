using System;

namespace Jalbeno.Framework.Extensions
{
    /// <summary>
    /// Provides extension methods for <see cref="BracketType"/>.
    /// </summary>
    public static class BracketTypeExtensions
    {
        /// <summary>
        /// Gets opening and closing brackets for the given <paramref name="bracketType"/>.
        /// </summary>
        /// <param name="bracketType">The bracket type.</param>
        public static Tuple<char, char> GetOpeningAndClosingSymbols(this BracketType bracketType)
        {
            // Any value without its own case, including undefined casts of the enum, falls through
            // to round brackets, so this never throws.
            switch (bracketType)
            {
                case BracketType.Square:
                    return Tuple.Create('[', ']');

                case BracketType.Curly:
                    return Tuple.Create('{', '}');

                case BracketType.Chevron:
                    return Tuple.Create('<', '>');

                // Default shares the fallback branch, so adding a new enum member without a case
                // silently yields round brackets.
                case BracketType.Default:
                default:
                    return Tuple.Create('(', ')');
            }
        }
    }
}
