namespace Jalbeno.Framework.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// Joins the value to the text with the separator; an empty text gives just the value.
        /// </summary>
        public static string Add(this string text, string value, string separator)
        {
            return string.IsNullOrEmpty(text) ? value : text + separator + value;
        }

        public static string AddWithSpace(this string text, string value)
        {
            return text.Add(value, " ");
        }
    }
}
