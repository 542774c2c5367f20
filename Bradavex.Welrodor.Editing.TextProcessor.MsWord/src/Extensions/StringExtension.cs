/*
 * Whitespace helpers for strings: one cuts trailing whitespace, and the other drops every
 * whitespace character anywhere in the string.
 */
using System.Linq;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.Extensions
{
    public static class StringExtension
    {
        public static string RemoveTrailingWhitespace(this string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return str;
            }

            // i counts the trailing whitespace characters; for "ab  " it reaches 2 and the result
            // is "ab", and an all-whitespace string becomes empty.
            var i = 0;
            var j = str.Length - 1;

            if (char.IsWhiteSpace(str[j - i]))
            {
                for (; (j >= i) && char.IsWhiteSpace(str[j - i]); i++)
                {
                }
            }

            return str.Substring(0, str.Length - i);
        }

        public static string RemoveWhitespace(this string str)
        {
            return str.ToCharArray()
                .Where(c => !char.IsWhiteSpace(c))
                .Select(c => c.ToString())
                .Aggregate(string.Empty, (a, b) => a + b);
        }
    }
}
