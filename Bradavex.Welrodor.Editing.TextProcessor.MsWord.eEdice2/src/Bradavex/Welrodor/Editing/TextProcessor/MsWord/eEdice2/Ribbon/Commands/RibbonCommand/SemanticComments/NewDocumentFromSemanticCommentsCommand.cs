/*
 * For each comment in the active document, finds the nearest folio before the comment and shows it
 * in a message box. A comment's fields are updated first. Comments without fields are skipped, and
 * the first field's result marks where the search stops on the comment's own page. The comment's
 * anchor gives a page number, and the search then walks back one page at a time through
 * FindLastFolio until a folio is found or the page count reaches zero. The two GetPageRange
 * overloads turn page numbers into document ranges with Document.GoTo. The calls change the Word
 * selection and switch the window to print layout.
 */
using MSWord = Microsoft.Office.Interop.Word;
using System;
using System.Windows;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Template;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon.Commands.RibbonCommand.SemanticComments {
    [CommandInfo("Sémantické komentáře", "Vygenerovat přehled komentářů", "")]
    public partial class NewDocumentFromSemanticCommentsCommand : RibbonCommandBase, ICommandBradavex {

        public void ShowFoliosOfComments(MSWord.Comments comments) {
            foreach (MSWord.Comment c in comments) {
                // Refreshes the field results before Fields[1].Result is read below.
                UpdateFields(c);
                // A comment without a field (an ordinary comment) has nothing to search from and
                // is skipped. Fields is 1-based.
                if (c.Range.Fields.Count == 0) continue;
                MSWord.Field fieldCharField = c.Range.Fields[1];
                // The selection has to be on the field before the GetSelectionRangeInfo calls,
                // because those read from the current selection.
                fieldCharField.Select();
                string parametryStylu = TemplateRibbon.WordApplication.GetSelectionRangeInfo().ParagraphStyleName;
                string parametryCharacterStyleName = TemplateRibbon.WordApplication.GetSelectionRangeInfo().CharacterStyleName;
                // Print layout is set before page numbers are read, so wdActiveEndPageNumber and
                // the GoTo page positions refer to laid-out pages.
                TemplateRibbon.WordApplication.ActiveDocument.ActiveWindow.View.Type = MSWord.WdViewType.wdPrintView;
                // Replaces the field selection with the comment's anchor, which is where the page
                // number is taken from.
                c.Reference.Select();
                int pageNumber = (int)TemplateRibbon.WordApplication.Selection.Information[MSWord.WdInformation.wdActiveEndPageNumber];
                // The first pass covers the anchor's page only from its start up to the start of
                // the field result, not the whole page.
                MSWord.Range searchRange = GetPageRange(fieldCharField.Result, pageNumber);
                string foundFolio = "";
                // Example: anchor on page 3 and no folio anywhere. The code searches the partial
                // page 3, then full pages 2 and 1. After page 1 pageNumber is 0, the loop ends,
                // and foundFolio stays "".
                do {
                    foundFolio = FindLastFolio(searchRange);
                    pageNumber--;
                    searchRange = GetPageRange(pageNumber);
                } while (foundFolio.Length == 0 && pageNumber > 0);


                // One message box for each comment that has a field; an empty result shows "Found:
                // " with nothing after it.
                MessageBox.Show("Found: " + foundFolio);
            }
        }

        /// <summary>
        /// Returns the whole of one page. Example in a 10-page document: page 4 runs from the start
        /// of page 4 to the start of page 5. Page 10 runs to Content.End, because there is no page
        /// 11 to GoTo.
        /// </summary>
        private MSWord.Range GetPageRange(int pageNumber) {
            MSWord.Range rngStart = TemplateRibbon.WordApplication.ActiveDocument.GoTo(What: MSWord.WdGoToItem.wdGoToPage, Which: MSWord.WdGoToDirection.wdGoToFirst, Count: pageNumber); // Save current position of pagenumber
            int startPageTextPosition = rngStart.Start;

            // The page count is read fresh on every call, so it follows the current layout.
            if (pageNumber == (int)TemplateRibbon.WordApplication.ActiveDocument.Content.Information[MSWord.WdInformation.wdNumberOfPagesInDocument]) {
                return TemplateRibbon.WordApplication.ActiveDocument.Range(startPageTextPosition, TemplateRibbon.WordApplication.ActiveDocument.Content.End);
            }

            MSWord.Range rngEnd = TemplateRibbon.WordApplication.ActiveDocument.GoTo(What: MSWord.WdGoToItem.wdGoToPage, Which: MSWord.WdGoToDirection.wdGoToFirst, Count: pageNumber + 1);  // Save current pos
            int endPageTextPosition = rngEnd.Start;

            return TemplateRibbon.WordApplication.ActiveDocument.Range(startPageTextPosition, endPageTextPosition);
        }
        /// <summary>
        /// Range from the first position of the given page up to the start of the given range.
        /// </summary>
        private MSWord.Range GetPageRange(MSWord.Range range, int pageNumber) {
            MSWord.Range rngStart = TemplateRibbon.WordApplication.ActiveDocument.GoTo(What: MSWord.WdGoToItem.wdGoToPage, Which: MSWord.WdGoToDirection.wdGoToFirst, Count: pageNumber); // Save current position of pagenumber
            int startPageTextPosition = rngStart.Start;

            int endPageTextPosition = range.Start;

            return TemplateRibbon.WordApplication.ActiveDocument.Range(startPageTextPosition, endPageTextPosition);
        }

        /// <summary>
        /// Calls Update on every field in the comment's range, not only the first one.
        /// </summary>
        private void UpdateFields(MSWord.Comment comment) {
            foreach (MSWord.Field field in comment.Range.Fields) {
                field.Update();
            }
        }

        /// <summary>
        /// Runs without a CheckIfTemplateIseEdice check and always returns the ribbon, never null.
        /// </summary>
        public TemplateRibbon Execute() {
            ShowFoliosOfComments(TemplateRibbon.WordApplication.ActiveDocument.Comments);
            return TemplateRibbon;
        }

        public NewDocumentFromSemanticCommentsCommand(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker) { }
    }
}
