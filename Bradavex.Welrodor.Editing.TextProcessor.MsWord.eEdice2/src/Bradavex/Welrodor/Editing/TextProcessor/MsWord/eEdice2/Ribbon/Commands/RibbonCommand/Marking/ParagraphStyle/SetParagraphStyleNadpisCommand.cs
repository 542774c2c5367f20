/*
 * Passes "Nadpis" to TemplateRibbon.SetParagraphStyle when CheckIfTemplateIseEdice succeeds,
 * otherwise returns null.
 */
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Template;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon.Commands.RibbonCommand.Marking.ParagraphStyle {
    [CommandInfo("Značkování - odstavcové styly", "Nastav odstavcový styl Nadpis", "Nadpis", "Obsahuje nadpis pro větší část textu.")]
    public sealed class SetParagraphStyleNadpisCommand : RibbonCommandBase, ICommandBradavex {

        public SetParagraphStyleNadpisCommand(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker) { }

        public TemplateRibbon Execute() {
            if (CheckIfTemplateIseEdice()) {
                TemplateRibbon.SetParagraphStyle("Nadpis");
                // Returns the TemplateRibbon given to the constructor, so a successful call hands
                // back that same ribbon object.
                return TemplateRibbon;
            }
            return null;
        }
    }
}
