/*
 * Ribbon command that passes "Edicni_komentar_Nadpis" to TemplateRibbon.SetParagraphStyle when
 * CheckIfTemplateIseEdice passes.
 */
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Template;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon.Commands.RibbonCommand.Marking.ParagraphStyle {
    [CommandInfo("Značkování - odstavcové styly", "Nastav odstavcový styl Ediční komentář - nadpis", "Edicni_komentar_Nadpis", "Obsahuje nadpis v rámci edičního komentáře editora elektronické edice.")]
    public sealed class SetParagraphStyleEdicniKomentarNadpisCommand : RibbonCommandBase, ICommandBradavex {

        public SetParagraphStyleEdicniKomentarNadpisCommand(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker) { }

        public TemplateRibbon Execute() {
            if (CheckIfTemplateIseEdice()) {
                TemplateRibbon.SetParagraphStyle("Edicni_komentar_Nadpis");
                // Returns the TemplateRibbon given to the constructor, so a caller gets the ribbon
                // back after the style call and null when the check failed.
                return TemplateRibbon;
            }
            return null;
        }
    }
}
