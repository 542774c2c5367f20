/*
 * Holds the data of one comment: author, type, text, date, initials, the text it was attached to
 * and position details of both ranges. GetLabel takes the type label from the front of a comment's
 * text.
 */
using System;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Helpers;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.Models
{
    public class SemanticComment
    {
        public int Id { get; set; }
        public string Author { get; set; }
        public string Type { get; set; }
        public string Comment { get; set; }
        public DateTime Date { get; set; }
        public string Initials { get; set; }
        public string OriginalText { get; set; }
        public RangeInfo OriginalRangeInfo { get; set; }
        public RangeInfo CommentRangeInfo { get; set; }

        public SemanticComment()
        {
        }

        public SemanticComment(int id, string author, string type, string comment, DateTime date, string initials, string originalText)
        {
            Id = id;
            Author = author;
            Type = type;
            Comment = comment;
            Date = date;
            Initials = initials;
            OriginalText = originalText;
        }

        /// <summary>
        /// Method returns the label from the comment.
        /// </summary>
        public static string GetLabel(string text)
        {
            //String for error/info type must start with this strings.
            const string SEMANTIC_COMMENT_ERROR_START = "Kontrola";
            // The trailing space matters, so "Ad hoc: x" matches but "Adding: x" does not.
            const string SEMANTIC_COMMENT_INFO_START = "Ad ";

            //Check string without any changes.
            int labelEnd = text.IndexOf(':');
            //If ':' not found, return null.
            if (labelEnd == -1)
            {
                // Without a colon there is no label, whatever the prefix; text must not be null,
                // because IndexOf is called on it.
                return null;
            }
            //Semantic comment type label is before ':'.
            if (text.StartsWith(SEMANTIC_COMMENT_ERROR_START))
            {
                // The label runs up to the first colon anywhere in the text, so "Kontrola 2: text"
                // gives "Kontrola 2".
                return text.Substring(0, labelEnd);
            }
            if (text.StartsWith(SEMANTIC_COMMENT_INFO_START))
            {
                return text.Substring(0, labelEnd);
            }

            // A colon with any other prefix, as in "Note: x", yields null.
            return null;
        }
    }
}
