/*
 * Applies the paragraph style "Anotace" via TemplateRibbon.SetParagraphStyle once
 * CheckIfTemplateIseEdice succeeds, and returns the ribbon.
 */
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Template;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon.Commands.RibbonCommand.Marking.ParagraphStyle {
    [CommandInfo("Značkování - odstavcové styly", "Nastav odstavcový styl Anotace(pro web)", "Anotace", "")]
    public sealed class SetParagraphStyleAnotaceWebCommand : RibbonCommandBase, ICommandBradavex {

        public SetParagraphStyleAnotaceWebCommand(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker) { }

        public TemplateRibbon Execute() {
            if (CheckIfTemplateIseEdice()) {
                // The literal is the same text as the third CommandInfo argument, even though the
                // caption shows the name with "(pro web)".
                TemplateRibbon.SetParagraphStyle("Anotace");
                return TemplateRibbon;
            }
            // Returns null when the check fails.
            return null;
        }
    }
}
