/*
 * Calls TemplateRibbon.SetParagraphStyle with "Edicni_komentar_ruka" when CheckIfTemplateIseEdice
 * succeeds, otherwise returns null.
 */
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Template;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon.Commands.RibbonCommand.Marking.ParagraphStyle {
    [CommandInfo("Značkování - odstavcové styly", "Nastav odstavcový styl Ediční komentář - písařská ruka", "Edicni_komentar_ruka", "")]
    public sealed class SetParagraphStyleEdicniKomentarPisarskaRukaCommand : RibbonCommandBase, ICommandBradavex {

        public SetParagraphStyleEdicniKomentarPisarskaRukaCommand(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker) { }

        public TemplateRibbon Execute() {
            if (CheckIfTemplateIseEdice()) {
                // The style literal matches the third CommandInfo argument exactly; the Czech
                // caption gives a longer, readable form of the same name.
                TemplateRibbon.SetParagraphStyle("Edicni_komentar_ruka");
                return TemplateRibbon;
            }
            return null;
        }
    }
}
