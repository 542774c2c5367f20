/*
 * Applies the paragraph style "Impresum" through TemplateRibbon.SetParagraphStyle when
 * CheckIfTemplateIseEdice passes.
 */
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Template;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon.Commands.RibbonCommand.Marking.ParagraphStyle {
    [CommandInfo("Značkování - odstavcové styly", "Nastav odstavcový styl Impresum", "Impresum", "Obsahuje původní text pramene s informacemi o tiskaři, době či místu tisku.")]
    public sealed class SetParagraphStyleImpresumCommand : RibbonCommandBase, ICommandBradavex {

        public SetParagraphStyleImpresumCommand(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker) { }

        public TemplateRibbon Execute() {
            if (CheckIfTemplateIseEdice()) {
                TemplateRibbon.SetParagraphStyle("Impresum");
                return TemplateRibbon;
            }
            // A failed check makes no call and yields null rather than the ribbon, so the caller
            // must test the result.
            return null;
        }
    }

}
