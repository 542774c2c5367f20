/*
 * Calls TemplateRibbon.SetParagraphStyle with "Grantova_podpora" once CheckIfTemplateIseEdice
 * succeeds, returning the ribbon, or null when the check fails.
 */
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Template;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon.Commands.RibbonCommand.Marking.ParagraphStyle {
    [CommandInfo("Značkování - odstavcové styly", "Nastav odstavcový styl Grantová podpora", "Grantova_podpora", "Obsahuje informace o grantech, které podpořily vznik elektronické edice.")]
    public sealed class SetParagraphStyleGrantovaPodporaCommand : RibbonCommandBase, ICommandBradavex {

        public SetParagraphStyleGrantovaPodporaCommand(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker) { }

        public TemplateRibbon Execute() {
            if (CheckIfTemplateIseEdice()) {
                // The literal is the same text as the third CommandInfo argument, written with an
                // underscore and without diacritics.
                TemplateRibbon.SetParagraphStyle("Grantova_podpora");
                return TemplateRibbon;
            }
            return null;
        }
    }
}
