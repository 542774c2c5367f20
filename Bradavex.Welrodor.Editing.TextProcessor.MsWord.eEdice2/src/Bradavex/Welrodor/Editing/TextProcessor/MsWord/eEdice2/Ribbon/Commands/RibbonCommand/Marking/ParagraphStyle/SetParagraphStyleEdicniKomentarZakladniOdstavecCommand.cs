/*
 * Passes "Edicni_komentar" to TemplateRibbon.SetParagraphStyle when CheckIfTemplateIseEdice
 * passes, and returns the ribbon or null.
 */
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Template;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon.Commands.RibbonCommand.Marking.ParagraphStyle {
    [CommandInfo("Značkování - odstavcové styly", "Nastav odstavcový styl Ediční komentář - základní odstavec", "Edicni_komentar", "")]
    public sealed class SetParagraphStyleEdicniKomentarZakladniOdstavecCommand : RibbonCommandBase, ICommandBradavex {

        public SetParagraphStyleEdicniKomentarZakladniOdstavecCommand(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker) { }

        public TemplateRibbon Execute() {
            if (CheckIfTemplateIseEdice()) {
                // The literal has no suffix; other commands here use the same prefix with
                // "_Nadpis", "_Podnadpis" and "_ruka".
                TemplateRibbon.SetParagraphStyle("Edicni_komentar");
                return TemplateRibbon;
            }
            return null;
        }
    }
}
