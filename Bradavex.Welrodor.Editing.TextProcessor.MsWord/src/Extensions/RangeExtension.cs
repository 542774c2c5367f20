/*
 * Trims whitespace from either end of a Word Range by moving its End back or its Start forward one
 * character at a time, re-reading the Text after each step. Both methods change the range passed
 * in and return that same object.
 */
using Microsoft.Office.Interop.Word;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.Extensions
{
    public static class RangeExtension
    {
        public static Range RemoveTrailingWhitespace(this Range range)
        {
            if (range.Text != null)
            {
                if (string.IsNullOrWhiteSpace(range.Text[range.Text.Length - 1].ToString()))
                {
                    // For a range reading "ab \r", the loop moves End back twice and leaves "ab";
                    // it stops early if the range becomes empty.
                    while (!string.IsNullOrEmpty(range.Text) && string.IsNullOrWhiteSpace(range.Text[range.Text.Length - 1].ToString()))
                    {
                        range.End--;
                    }
                }
            }

            return range;
        }

        public static Range RemoveLeadingWhitespace(this Range range)
        {
            if (range.Text != null)
            {
                if (string.IsNullOrWhiteSpace(range.Text[0].ToString()))
                {
                    while (!string.IsNullOrEmpty(range.Text) && string.IsNullOrWhiteSpace(range.Text[0].ToString()))
                    {
                        range.Start++;
                    }
                }
            }

            return range;
        }
    }
}
