/*
 * For every comment in the active document, copies the document text the comment covers (its
 * Scope) into each content control inside the comment whose Tag equals SemanticCommentTag. Other
 * content controls and comments without such a control are left as they are. Runs without a
 * template check and always returns the ribbon.
 */
using System;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Core;
using static Bradavex.Welrodor.Editing.TextProcessor.MsWord.Core.EeContentControl;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Template;


namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon.Commands.RibbonCommand.SemanticComments {

    [CommandInfo("Sémantické komentáře", "Aktualizovat komentáře", "Aktualizuje sématické komentáře v dokumentu.")]
    public sealed class ReloadSemanticCommentsTextCommand : RibbonCommandBase, ICommandBradavex {

        public TemplateRibbon Execute() {
            foreach (Microsoft.Office.Interop.Word.Comment comment in TemplateRibbon.WordApplication.ActiveDocument.Comments) {
                // Read once per comment, so every matching control in the same comment gets the
                // same text.
                string strComment = comment.Scope.Text;
                foreach (Microsoft.Office.Interop.Word.ContentControl cc in comment.Range.ContentControls) {
                    if (cc.Tag == SemanticCommentTag) {
                        // Both locks are cleared before writing because Word does not allow edits
                        // to a locked content control's contents; they are set again right after
                        // the text changes.
                        cc.LockContentControl = false;
                        cc.LockContents = false;
                        cc.Range.Text = strComment;
                        cc.LockContentControl = true;
                        cc.LockContents = true;
                    }
                }
            }
            return TemplateRibbon;
        }
        public ReloadSemanticCommentsTextCommand(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker) { }
    }
}
