/*
 * Inserts plain text, special characters, styled text and semantic comments into the active Word
 * document at the current selection. The plain inserts replace any selected content and return a
 * Range over the new text. The formatted insert builds on them: it appends a helper space, styles
 * both parts and can add a hyperlink. The semantic comment path removes document protection,
 * checks the selection, and adds a Word comment whose author is the item's label. It can also copy
 * the commented passage into a locked, tagged content control inside that comment.
 * UnprotectActiveDocument and ProtectActiveDocument share m_removedProtection, so every exit after
 * unprotecting must call ProtectActiveDocument.
 */
using Microsoft.Office.Interop.Word;
using NLog;
using System;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Exceptions;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.UI.Util;
using Bradavex.Welrodor.TextEditingTools.Commons;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Extensions;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Helpers;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Interfaces;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Models;
using Dialogs = Bradavex.Welrodor.Editing.TextProcessor.MsWord.Helpers.Dialogs;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.Core.TextModification
{
    public class Inserting : IInsertCommentsAndContentControls
    {
        #region private members

        private const string PASSWORD = "";

        private readonly WordApplication m_wordApplication;

        /// <summary>
        /// The protection UnprotectActiveDocument removed, which ProtectActiveDocument restores.
        /// </summary>
        private WdProtectionType m_removedProtection = WdProtectionType.wdNoProtection;

        #endregion

        #region constructor

        /// <summary>
        /// Instances are made only through Factory.Create, which guards the application argument
        /// before calling this.
        /// </summary>
        private Inserting(WordApplication wordApplication)
        {
            m_wordApplication = wordApplication;
        }

        #endregion

        public static class Factory
        {
            #region factory

            public static Inserting Create(WordApplication wordApplication)
            {
                Guard.ArgumentNotNull(nameof(wordApplication), wordApplication, Logger);
                return new Inserting(wordApplication);
            }

            #endregion
        }

        #region public

        public Range Insert(string text)
        {
            // A null text is treated as empty, so the call still clears the selection and returns
            // an empty range at its start.
            if (text == null)
            {
                text = string.Empty;
                Logger.Warn(
                    "Got null string while inserting into current selection. Null value was automaticaly replaced with empty string (string.Empty)");
            }

            Selection selection = CurrentSelection();
            if (selection == null)
            {
                throw new Exception("Cannot insert text into current selection. Current selection is null.");
            }

            // Clearing the selection first deletes any selected content, so the new text replaces
            // it instead of being placed beside it.
            selection.Text = string.Empty;

            int start;
            Range textRange;
            // Collapsing to the start turns the emptied selection into an insertion point, and its
            // Start is the offset where the text will begin.
            object direction = WdCollapseDirection.wdCollapseStart;
            selection.Collapse(ref direction);
            start = selection.Start;

            selection.Text = text;

            // The returned range is rebuilt from the recorded start and the text length; for start
            // 10 and text "abc" it spans 10 to 13.
            textRange = selection.Range;
            textRange.Start = start;
            textRange.End = start + text.Length;

            // Collapsing to the end leaves the cursor after the inserted text, so consecutive
            // calls append in order.
            direction = WdCollapseDirection.wdCollapseEnd;
            selection.Collapse(ref direction);

            return textRange;
        }

        /// <summary>
        /// Follows the same steps as Insert(string), but writes through Selection.TypeText instead
        /// of assigning Selection.Text.
        /// </summary>
        public Range InsertSpecialCharacter(string text)
        {
            if (text == null)
            {
                text = string.Empty;
                Logger.Warn("Got null string while inserting special character into current selection. Null value was automaticaly replaced with empty string (string.Empty)");
            }

            Selection selection = CurrentSelection();
            if (selection == null)
            {
                throw new Exception("Cannot insert text into current selection. Current selection is null.");
            }

            selection.Text = string.Empty;

            int start;
            Range textRange;
            object direction = WdCollapseDirection.wdCollapseStart;
            selection.Collapse(ref direction);
            start = selection.Start;

            // add special character
            selection.TypeText(text);

            textRange = selection.Range;
            textRange.Start = start;
            textRange.End = start + text.Length;

            direction = WdCollapseDirection.wdCollapseEnd;
            selection.Collapse(ref direction);

            return textRange;
        }

        public void Insert(FormattedText formattedText)
        {
            Guard.ArgumentNotNull(nameof(formattedText), formattedText, Logger);

            var styling = new Styling(m_wordApplication);

            // The text and a trailing space are inserted as two ranges. The space gets a fixed
            // style before the text is styled, and it is deleted again only after both styles are
            // applied.
            Range textRange = Insert(formattedText.Text);
            Range insertedSpace = Insert(" ");
            try
            {
                styling.ApplyStyle("standardní písmo", insertedSpace);
            }
            catch (Exception exception)
            {
                // If styling the space fails, the method returns with the text and the space
                // inserted but unstyled.
                Logger.Error(exception);
                return;
            }

            // The text range is selected, and the style is applied to the selection's range rather
            // than to textRange directly.
            textRange.Select();
            Selection textSelection = CurrentSelection();
            Range range = textSelection.Range;
            range.Calculate();

            try
            {
                styling.ApplyStyle(formattedText.CharacterStyleName, range);
            }
            catch (SelectionProtectedException)
            {
                // A protected selection is passed on to the caller. Any other styling error is
                // logged and ends the call, with the helper space still in the document.
                throw;
            }
            catch (Exception exception)
            {
                Logger.Error(exception);
                return;
            }

            // This removal of the helper space is reached only when both style applications
            // succeeded.
            insertedSpace.Text = string.Empty;
            if (formattedText.Uri != null)
            {
                // Type.Missing fills the optional Hyperlinks.Add arguments, so only the address is
                // set and the link covers the styled text.
                object _missing = System.Type.Missing;
                object uri = formattedText.Uri;
                range.Hyperlinks.Add(range, ref uri, ref _missing, ref _missing, ref _missing, ref _missing);
            }
            // The selection, which still covers the styled text, is collapsed to its end so typing
            // continues after it.
            object direction = WdCollapseDirection.wdCollapseEnd;
            textSelection.Collapse(ref direction);
        }

        public void InsertSemanticComment(ISemanticCommentItem commentItem)
        {
            Guard.ArgumentNotNull(nameof(commentItem), commentItem, Logger);

            // Protection is removed before the selection is checked, so every return below
            // restores it through ProtectActiveDocument.
            UnprotectActiveDocument();

            Selection selection = CurrentSelection();

            Range range = CheckSelectedText(selection);

            if (range == null)
            {
                ProtectActiveDocument();
                return;
            }

            // The item's label becomes the comment author and, followed by a space, its initial;
            // for a label "Q" the initial is "Q ".
            var author = commentItem.Label;
            bool copySelection = commentItem.CopySelection;
            var commentInitial = $"{author} ";

            Comment comment = AddCommentToActiveDocument(range, author, commentInitial);

            if (comment == null)
            {
                // If the comment could not be added, protection is restored and the user is told.
                ProtectActiveDocument();
                Dialogs.ShowMessage("Sémantický komentář se nepodařilo vložit.", null, "SemanticComments", DialogType.Error);
                return;
            }

            // The commented passage is copied into a plain-text content control placed in the
            // comment's range and marked with the shared semantic comment tag.
            if (copySelection)
            {
                ContentControl cc = m_wordApplication.ActiveDocument.ContentControls.Add(WdContentControlType.wdContentControlText, comment.Range);
                cc.Tag = EeContentControl.SemanticCommentTag;
                cc.Range.Text = range.Text;
                // The copied passage is set in italics through a duplicate of the control's range,
                // which covers the same text.
                cc.Range.Duplicate.Font.Italic = 1;
                // A paragraph mark is appended to the comment text after the copied passage.
                comment.Range.InsertParagraphAfter();
                // Both locks are set last, after the text and font are written, because a contents
                // lock blocks later edits to the control's text.
                cc.LockContentControl = true;
                cc.LockContents = true;
            }

            // Protection is restored and the special pane is hidden before Comment.Edit opens the
            // comment for typing.
            ProtectActiveDocument();
            ISpecialPane specialPane = SpecialPane.Factory.Create(m_wordApplication);
            specialPane.HideSpecialPane();
            comment.Edit();
        }

        #endregion

        #region private

        /// <summary>
        /// Returns null after showing an info message when the selection is a bare insertion point
        /// with no comments in it. In every other case it returns a duplicate of the selection's
        /// range with trailing whitespace trimmed.
        /// </summary>
        private Range CheckSelectedText(Selection selection)
        {
            Guard.ArgumentNotNull(nameof(selection), selection, Logger);

            var numberOfCommentsInRange = CountCommentsInSelection(selection);

            WdSelectionType selectionType = SelectionType(selection);
            Range range;

            if (numberOfCommentsInRange == 0)
            {
                if (selectionType == WdSelectionType.wdSelectionIP)
                {
                    Dialogs.ShowMessage("Před vložením sémantického komentáře vyberte komentovanou pasáž.", null, "SemanticComments", DialogType.Info);

                    return null;
                }
                // Trimming a duplicate moves only the returned range, not the user's selection.
                range = selection.Range.Duplicate.RemoveTrailingWhitespace();
            }
            else
            {
                // When the selection already contains comments, an insertion point is accepted as
                // well.
                range = selection.Range.Duplicate.RemoveTrailingWhitespace();
            }

            return range;
        }


        /// <summary>
        /// A missing active document is only logged here; the null goes on to the callers, whose
        /// guards receive it.
        /// </summary>
        private Document ActiveDocument(WordApplication wordApplication)
        {
            Guard.ArgumentNotNull(nameof(wordApplication), wordApplication, Logger);
            var document = wordApplication.ActiveDocument;
            if (document == null)
            {
                Logger.Warn("Active document is null.");
            }
            return document;
        }

        private void ProtectActiveDocument()
        {
            Document document = ActiveDocument(m_wordApplication);
            ProtectDocument(document);
        }

        private void UnprotectActiveDocument()
        {
            Document document = ActiveDocument(m_wordApplication);
            UnprotectDocument(document);
        }

        private Selection CurrentSelection()
        {
            return m_wordApplication.Selection;
        }

        private Comment AddCommentToActiveDocument(Range range, string author, string initial)
        {
            Document document = ActiveDocument(m_wordApplication);
            return AddComment(document, range, author, initial);
        }

        /// <summary>
        /// Returns null when Word rejects the comment with a COMException, and the failure is
        /// logged; the caller tells the user.
        /// </summary>
        private Comment AddComment(Document document, Range range, string author, string initial)
        {
            Guard.ArgumentNotNull(nameof(document), document, Logger);
            Guard.ArgumentNotNull(nameof(range), range, Logger);
            Guard.ArgumentNotNullOrEmpty(nameof(author), author, Logger);
            Guard.ArgumentNotNullOrEmpty(nameof(initial), initial, Logger);

            Comments comments = DocumentComments(document);
            Comment comment = null;
            try
            {
                // If Add fails, the result is null; if setting Author or Initial fails, the
                // comment that was already added is returned as it stands.
                comment = comments.Add(range);
                comment.Author = author;
                comment.Initial = initial;
            }
            catch (System.Runtime.InteropServices.COMException exception)
            {
                Logger.Warn(exception, "Error while adding semantic comment.");
            }
            
            return comment;
        }

        private WdSelectionType SelectionType(Selection selection)
        {
            Guard.ArgumentNotNull(nameof(selection), selection, Logger);
            return selection.Type;
        }

        private int CountCommentsInSelection(Selection selection)
        {
            Guard.ArgumentNotNull(nameof(selection), selection, Logger);
            return selection.Comments.Count;
        }

        private Comments DocumentComments(Document document)
        {
            Guard.ArgumentNotNull(nameof(document), document, Logger);
            return document.Comments;
        }

        private void ProtectDocument(Document document)
        {
            Guard.ArgumentNotNull(nameof(document), document, Logger);
            // The stored value comes from the last UnprotectDocument call that actually removed
            // protection.
            WdProtectionType wdProtectionType = m_removedProtection;
            if (wdProtectionType != WdProtectionType.wdNoProtection)
            {
                // The document is protected again with the protection that was removed, so this
                // does nothing when none was removed.
                document.Protect(wdProtectionType, false, PASSWORD, false, true);
                // Resetting the field makes a second call without a new unprotect do nothing.
                m_removedProtection = WdProtectionType.wdNoProtection;
            }
        }

        private void UnprotectDocument(Document document)
        {
            Guard.ArgumentNotNull(nameof(document), document, Logger);
            // Only protection other than none and comments-only is removed and remembered. A
            // comments-only document stays protected, and the field keeps its previous value.
            WdProtectionType wdProtectionType = document.ProtectionType;
            if (wdProtectionType != WdProtectionType.wdNoProtection && wdProtectionType != WdProtectionType.wdAllowOnlyComments)
            {
                m_removedProtection = wdProtectionType;
                document.Unprotect(PASSWORD);
            }
        }

        #endregion

        /// <summary>
        /// Shared by the nested Factory and the instance methods for guard and error logging.
        /// </summary>
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();
    }
}
