/*
 * Ribbon command for the paragraph style "Edicni_komentar_Podnadpis": it applies the style through
 * TemplateRibbon.SetParagraphStyle when CheckIfTemplateIseEdice passes.
 */
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Template;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon.Commands.RibbonCommand.Marking.ParagraphStyle {
    [CommandInfo("Značkování - odstavcové styly", "Nastav odstavcový styl Ediční komentář - podnadpis", "Edicni_komentar_Podnadpis", "Slouží pro podrobnější členění edičního komentáře editora elektronické edice.")]
    public sealed class SetParagraphStyleEdicniKomentarPodnadpisCommand : RibbonCommandBase, ICommandBradavex {

        public SetParagraphStyleEdicniKomentarPodnadpisCommand(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker) { }

        public TemplateRibbon Execute() {
            if (CheckIfTemplateIseEdice()) {
                TemplateRibbon.SetParagraphStyle("Edicni_komentar_Podnadpis");
                return TemplateRibbon;
            }
            // Null, not the ribbon, signals that the check failed and no style was applied;
            // callers must handle it.
            return null;
        }
    }
}
