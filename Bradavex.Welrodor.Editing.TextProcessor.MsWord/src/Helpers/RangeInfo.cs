using Microsoft.Office.Interop.Word;
using System;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Models;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.Helpers
{
    /// <summary>
    /// The structure contains informatino about the range which users select to set styles.
    /// </summary>
    public class RangeInfo
    {
        public string ParagraphStyleName { get; set; }
        public string CharacterStyleName { get; set; }
        public bool IsCollapsed { get; set; }
        /// <summary>
        /// Should be used if IsCollapsed == true.
        /// </summary>
        public bool IsCharacterStyleMixed { get; set; }
        public int Start { get; set; }
        public int End { get; set; }
        /// <summary>
        /// True if one or more sections in the range are protected for forms.
        /// </summary>
        public bool IsProtectedForForms { get; set; }

        public bool IsAtEndOfParagraph { get; set; }

        /// <summary>
        /// Reads the styles, position and protection of the range. The character style of a
        /// collapsed range is the one at the insertion point.
        /// </summary>
        public static RangeInfo GetInfo(Range range)
        {
            var info = new RangeInfo
            {
                Start = range.Start,
                End = range.End,
                IsCollapsed = IsCollapsedInternal(range),
                IsProtectedForForms = IsProtectedForFormsInternal(range),
            };
            GetParagraphInfo(range, ref info);
            info.CharacterStyleName = (range.CharacterStyle as Style)?.NameLocal;
            info.IsCharacterStyleMixed = IsCharacterStyleMixedInternal(range) || IsCharacterStyleMixedCheck(range, info.CharacterStyleName);
            info.IsAtEndOfParagraph = range.End >= range.Paragraphs.Last.Range.End - 1;
            return info;
        }

        /// <summary>
        /// A range whose start and end are equal selects no text.
        /// </summary>
        private static bool IsCollapsedInternal(Range range)
        {
            return (range.Start == range.End);
        }

        /// <summary>
        /// Stops at the first protected section; a range inside one section checks only that
        /// section.
        /// </summary>
        public static bool IsProtectedForFormsInternal(Range range)
        {
            foreach (Section section in range.Sections)
            {
                if (section.ProtectedForForms)
                {
                    return (true);
                }
            }

            return (false);
        }

        private static int CountParagraphs(Range range)
        {
            return (range.Paragraphs.Count);
        }

        private static bool IsCharacterStyleMixedInternal(Range range)
        {
            //Character style cannot be mixed inside one paragraph.
            return (CountParagraphs(range) > 1);
        }

        private static void GetParagraphInfo(Range range, ref RangeInfo info)
        {
            Style style = null;

            // ParagraphStyle is not a Style when the paragraphs have different styles, so each
            // paragraph is compared by local name.
            if (range.ParagraphStyle is Style)
            {
                style = (Style)range.ParagraphStyle;
            }
            else
            {
                //More paragrahs with mixed paragraf  style.
                foreach (Paragraph paragraph in range.Paragraphs)
                {
                    var tmpStyle = paragraph.Style as Style;

                    if (style == null)
                    {
                        style = tmpStyle;
                    }

                    // A paragraph whose Style is not a Style object makes tmpStyle null and throws
                    // here.
                    if (tmpStyle.NameLocal != style.NameLocal)
                    {
                        style = null;
                        break;
                    }
                }
            }

            string styleName = null;
            if (style != null)
            {
                styleName = style.NameLocal;
            }

            // Null means the paragraph styles differ.
            info.ParagraphStyleName = styleName;
        }

        /// <summary>
        /// Checks character by character, so it gets slow on long ranges; it stops at the first
        /// mismatch.
        /// </summary>
        private static bool IsCharacterStyleMixedCheck(Range range, string currentStyleName)
        {
            if (currentStyleName == null)
            {
                // With no current style name, the range is always reported as mixed.
                return (true);
            }

            foreach (Range character in range.Characters)
            {
                // A character with no character style counts as a mismatch.
                if (character.CharacterStyle == null
                    || ((Style)character.CharacterStyle).NameLocal != currentStyleName)
                {
                    return (true);
                }
            }

            return (false);
        }
    }
}
