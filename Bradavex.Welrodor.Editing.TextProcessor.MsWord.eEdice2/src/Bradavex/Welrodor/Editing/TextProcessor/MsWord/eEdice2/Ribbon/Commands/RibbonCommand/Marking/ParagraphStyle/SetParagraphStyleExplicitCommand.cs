/*
 * Ribbon command that applies the paragraph style "Explicit" through
 * TemplateRibbon.SetParagraphStyle when CheckIfTemplateIseEdice passes.
 */
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Template;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon.Commands.RibbonCommand.Marking.ParagraphStyle {
    [CommandInfo("Značkování - odstavcové styly", "Nastav odstavcový styl Explicit", "Explicit", "Obsahuje explicit, závěrečnou část pramenného textu, případně jeho samostatné části(např.biblické knihy).")]
    public sealed class SetParagraphStyleExplicitCommand : RibbonCommandBase, ICommandBradavex {

        public SetParagraphStyleExplicitCommand(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker) { }

        public TemplateRibbon Execute() {
            if (CheckIfTemplateIseEdice()) {
                TemplateRibbon.SetParagraphStyle("Explicit");
                return TemplateRibbon;
            }
            // When the check fails nothing is called and null is returned in place of the ribbon,
            // so callers need a null test.
            return null;
        }
    }
}
