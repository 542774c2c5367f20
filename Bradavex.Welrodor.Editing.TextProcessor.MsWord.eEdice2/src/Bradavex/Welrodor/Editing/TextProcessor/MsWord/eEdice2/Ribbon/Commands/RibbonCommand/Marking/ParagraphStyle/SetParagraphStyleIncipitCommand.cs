/*
 * Ribbon command that passes "Incipit" to TemplateRibbon.SetParagraphStyle when
 * CheckIfTemplateIseEdice succeeds.
 */
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Template;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon.Commands.RibbonCommand.Marking.ParagraphStyle {
    [CommandInfo("Značkování - odstavcové styly", "Nastav odstavcový styl Incipit", "Incipit", "Obsahuje incipit, úvodní část pramenného textu, případně jeho samostatné části(např.biblické knihy).")]
    public sealed class SetParagraphStyleIncipitCommand : RibbonCommandBase, ICommandBradavex {

        public SetParagraphStyleIncipitCommand(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker) { }

        public TemplateRibbon Execute() {
            if (CheckIfTemplateIseEdice()) {
                TemplateRibbon.SetParagraphStyle("Incipit");
                return TemplateRibbon;
            }
            // Returns null without touching the document when the check fails; otherwise the
            // TemplateRibbon given to the constructor is returned.
            return null;
        }
    }
}
