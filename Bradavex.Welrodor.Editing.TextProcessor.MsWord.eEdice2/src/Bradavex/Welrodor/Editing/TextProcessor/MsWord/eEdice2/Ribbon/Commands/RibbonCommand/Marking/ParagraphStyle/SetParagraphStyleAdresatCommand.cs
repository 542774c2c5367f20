/*
 * Ribbon command that applies the paragraph style "Adresat" through
 * TemplateRibbon.SetParagraphStyle, but only when CheckIfTemplateIseEdice passes.
 */
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Template;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon.Commands.RibbonCommand.Marking.ParagraphStyle {
    [CommandInfo("Značkování - odstavcové styly", "Nastav odstavcový styl Adresát", "Adresat", "Obsahuje informace o tom, komu je určen list.")]
    public sealed class SetParagraphStyleAdresatCommand : RibbonCommandBase, ICommandBradavex {

        public SetParagraphStyleAdresatCommand(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker) { }

        public TemplateRibbon Execute() {
            if (CheckIfTemplateIseEdice()) {
                TemplateRibbon.SetParagraphStyle("Adresat");
                return TemplateRibbon;
            }
            // A failed check returns null instead of the ribbon and calls nothing else, so callers
            // have to test the result before using it.
            return null;
        }
    }
}
