/*
 * A selectable comment type whose label is turned into the text inserted in front of a new
 * comment.
 */
using System;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Interfaces;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.Models
{
    public class SemanticCommentItem : ISemanticCommentItem
    {
        public string Id { get; set; }
        public string UiName { get; set; }
        public string Label { get; set; }

        public bool IsDefault { get; set; }

        public bool CopySelection { get; set; }

        /// <summary>
        /// Caches the first computed insertion label, so later changes to Label are not picked up
        /// by this instance.
        /// </summary>
        private string m_labelForInserting = null;

        public string GetLabelForInserting()
        {
            if (m_labelForInserting != null)
            {
                return m_labelForInserting;
            }

            if (Label == null)
            {
                m_labelForInserting = ": ";
            }
            else
            {
                // TrimEnd lets "Typo: " count as ending in a colon and be kept unchanged, while
                // "Typo" becomes "Typo: ".
                if (Label.TrimEnd().EndsWith(":"))
                {
                    m_labelForInserting = Label;
                }
                else
                {
                    m_labelForInserting = Label + ": ";
                }
            }

            //Should be separated from the previous word by space.
            if (!m_labelForInserting.StartsWith(" "))
            {
                // A null Label gives " : ", and "Typo:" gives " Typo:".
                m_labelForInserting = " " + m_labelForInserting;
            }

            return m_labelForInserting;
        }
    }
}
