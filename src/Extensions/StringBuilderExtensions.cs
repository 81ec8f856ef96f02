/*
 * Appends the text and a line break only when the text is neither null nor empty, and returns the
 * builder so calls can be chained.
 */
using System.Text;

namespace Jalbeno.Framework.Extensions
{
    public static class StringBuilderExtensions
    {
        public static StringBuilder AppendLineIfNotEmpty(this StringBuilder builder, string text)
        {
            if (!string.IsNullOrEmpty(text))
            {
                builder.AppendLine(text);
            }
            return builder;
        }
    }
}
