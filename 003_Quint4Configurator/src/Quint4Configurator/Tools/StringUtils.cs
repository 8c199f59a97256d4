using System;
using System.Text;

namespace Quint4Configurator.Tools
{
    public static class StringUtils
    {
        /// <summary>
        /// Executes ToUpper with the first character for the passed text parameter.
        /// Returns the input text if input is null or empty.
        /// </summary>
        /// <param name="text">Input value</param>
        /// <returns>Resulting value</returns>
        public static string ToUpperFirst(this string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }

            var valueStringBuilder = new StringBuilder(text);
            valueStringBuilder[0] = char.ToUpper(valueStringBuilder[0]);
            return valueStringBuilder.ToString();
        }

        /// <summary>
        /// Case insensitive version of the IndexOf based check.
        /// </summary>
        public static bool ContainsInsensitive(this string text, string value)
        {
            if (string.IsNullOrEmpty(text))
            {
                return false;
            }

            return text.IndexOf(value, StringComparison.OrdinalIgnoreCase) >= 0;
        }
    }
}
