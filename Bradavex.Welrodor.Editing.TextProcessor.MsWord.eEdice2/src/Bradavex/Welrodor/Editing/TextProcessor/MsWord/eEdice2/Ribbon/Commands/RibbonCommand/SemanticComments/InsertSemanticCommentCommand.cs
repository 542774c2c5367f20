/*
 * Inserts a semantic comment: the ribbon control's tag picks an item from
 * SemanticCommentItemManager, and that item is kept in TemplateRibbon.LastCommentItem so a later
 * call without a tag repeats it. The inserter built by Create(TemplateRibbon.WordApplication) does
 * the insertion. After a successful insertion the ribbon controls that depend on semantic comments
 * are invalidated so they refresh.
 */
using Microsoft.Office.Interop.Word;
using System;
using System.Windows;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Template;
using static Bradavex.Welrodor.Editing.TextProcessor.MsWord.Core.EeContentControl;
using static Bradavex.Welrodor.Editing.TextProcessor.MsWord.Core.TextModification.Inserting.Factory;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon.Commands.RibbonCommand.SemanticComments {
    public class InsertSemanticCommentCommand : RibbonCommandBase {

        public InsertSemanticCommentCommand(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker) { }

        public TemplateRibbon InsertSemanticComment(string controlTag) {
            if (CheckIfTemplateIseEdice()) {
                InsertSemanticCommentImpl(controlTag);
            }
            // Runs whether or not the check passed, so the delete-locked-comment button flag is
            // always false when this returns.
            TemplateRibbon.ButtonDeleteLockedSemanticCommenGetEnabledCallbackValue = false;
            return TemplateRibbon;
        }

        private void InsertSemanticCommentImpl(string controlTag) {
            // No tag (Office hands an absent tag as "") repeats the last inserted item, or inserts
            // the default item when none was inserted yet.
            if (!string.IsNullOrEmpty(controlTag)) {
                TemplateRibbon.LastCommentItem = TemplateRibbon.SemanticCommentItemManager.GetSemanticCommentItemById(controlTag);
            }
            // Only fills LastCommentItem when neither the tag nor an earlier call has set it; an
            // item set by a previous call stays in place.
            TemplateRibbon.LastCommentItem ??= TemplateRibbon.SemanticCommentItemManager.GetDefaultItem();
            // The flag is set on the shared stored item, so it stays true for every later use of
            // the same item.
            TemplateRibbon.LastCommentItem.CopySelection = true;
            try {
                // Only ArgumentNullException is caught; on it the user sees a message box and the
                // method returns before invalidating the controls, so a failed insertion refreshes
                // nothing.
                Create(TemplateRibbon.WordApplication).InsertSemanticComment(TemplateRibbon.LastCommentItem);
            } catch (ArgumentNullException) {
                MessageBox.Show("Nepodařilo se vložit sémantický komentář. (NullReferenceException)", @"Chyba - Vložit sémantický komentář");
                return;
            }
            InvalidateSemanticCommentsDependentControls();
        }

        private void InvalidateSemanticCommentsDependentControls() {
            // IRibbonUI.InvalidateControl makes Office query that control's callbacks again; these
            // six IDs are the controls tied to semantic comments.
            TemplateRibbon.RibbonUI.InvalidateControl("ZnakyVlozitSemantickeKomentareNabidka");
            TemplateRibbon.RibbonUI.InvalidateControl("GenerateSemanticCommentsDocument");
            TemplateRibbon.RibbonUI.InvalidateControl("ReloadSemanticCommentsTexts");
            TemplateRibbon.RibbonUI.InvalidateControl("ShowSemanticCommentsSettings");
            TemplateRibbon.RibbonUI.InvalidateControl("ShowSemanticCommentsView");
            TemplateRibbon.RibbonUI.InvalidateControl("ReviewShowComments");
        }

        /// <summary>
        /// Ribbon callback overload that forwards the control's Tag to the string version.
        /// </summary>
        public void InsertSemanticComment(Microsoft.Office.Core.IRibbonControl control) {
            InsertSemanticComment(control.Tag);
        }
    }
}
