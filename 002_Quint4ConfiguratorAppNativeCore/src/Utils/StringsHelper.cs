/*
 * String extensions for file names. IsValidFileName rejects null, blank or slash-containing names,
 * and ReplaceInvalidCharacters swaps each forbidden character for an underscore, so "a/b" becomes
 * "a_b".
 */
using System;

namespace Quint4ConfiguratorAppNativeCore.Utils
{
    public static class StringsHelper
    {
        /// <summary>
        /// Shared by both methods; adding a character here extends both the check and the
        /// replacement.
        /// </summary>
        private static char[] invalidChars = { '/' };

        public static bool IsValidFileName(this string input)
        {
            var result = true;
            if (!string.IsNullOrWhiteSpace(input))
            {
                foreach (var singleChar in invalidChars)
                {
                    if (input.IndexOf(singleChar) != -1)
                    {
                        result = false;
                        break;
                    }
                }
            }
            else
            {
                result = false;
            }
            return result;
        }

        public static string ReplaceInvalidCharacters(this string input)
        {
            var result = input;
            var replaceChar = '_';
            // Null or whitespace input is returned as is.
            if (!string.IsNullOrWhiteSpace(result))
            {
                foreach (var singleChar in invalidChars)
                {
                    result = result.Replace(singleChar, replaceChar);
                }
            }

            return result;
        }
    }
}
