/*
 * Applies the paragraph style "Text pozn. pod čarou" through TemplateRibbon.SetParagraphStyle when
 * CheckIfTemplateIseEdice succeeds.
 */
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Template;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon.Commands.RibbonCommand.Marking.ParagraphStyle {
    [CommandInfo("Značkování - odstavcové styly", "Nastav odstavcový styl Ediční komentář - poznámka pod čarou", "Text pozn. pod čarou", "")]
    public sealed class SetParagraphStyleEdicniKomentarPoznPodCarouCommand : RibbonCommandBase, ICommandBradavex {

        public SetParagraphStyleEdicniKomentarPoznPodCarouCommand(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker) { }

        public TemplateRibbon Execute() {
            if (CheckIfTemplateIseEdice()) {
                // Unlike the other style names here, this literal contains spaces, a period and a
                // diacritic, and it is the same as the third CommandInfo argument.
                TemplateRibbon.SetParagraphStyle("Text pozn. pod čarou");
                return TemplateRibbon;
            }
            return null;
        }
    }
}
