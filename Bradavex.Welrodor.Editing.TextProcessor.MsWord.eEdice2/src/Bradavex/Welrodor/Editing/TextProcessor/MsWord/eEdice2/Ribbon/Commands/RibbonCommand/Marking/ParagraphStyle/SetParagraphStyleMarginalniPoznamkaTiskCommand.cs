/*
 * Ribbon command for the paragraph style "Marginalni_poznamka": it calls
 * TemplateRibbon.SetParagraphStyle when CheckIfTemplateIseEdice passes.
 */
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Template;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon.Commands.RibbonCommand.Marking.ParagraphStyle {
    [CommandInfo("Značkování - odstavcové styly", "Nastav odstavcový styl Marginální poznámka (v tisku)", "Marginalni_poznamka", "Obsahuje poznámky umístěné na okrajích stran v tisku, které neplní funkci nadpisu, podnadpisu ani textového orientátoru; v některých případech mohou mít formát poznámky pod čarou; jde např. o odkazy na citovanou či jinou literaturu.")]
    public sealed class SetParagraphStyleMarginalniPoznamkaTiskCommand : RibbonCommandBase, ICommandBradavex {

        public SetParagraphStyleMarginalniPoznamkaTiskCommand(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker) { }

        public TemplateRibbon Execute() {
            if (CheckIfTemplateIseEdice()) {
                // The literal carries no "tisk" suffix even though the class and caption name the
                // printed variant; it is the same text as the third CommandInfo argument.
                TemplateRibbon.SetParagraphStyle("Marginalni_poznamka");
                return TemplateRibbon;
            }
            // Returns null when the check fails and nothing was applied.
            return null;
        }
    }
}
