/*
 * Ribbon command that applies the paragraph style "Odsazeny" through
 * TemplateRibbon.SetParagraphStyle once CheckIfTemplateIseEdice passes.
 */
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Template;


namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon.Commands.RibbonCommand.Marking.ParagraphStyle {
    [CommandInfo("Značkování - odstavcové styly", "Nastav odstavcový styl Odsazený text", "Odsazeny", "Obsahuje hlavní text pramene, který je ve srovnání s normálním(nepříznakovým) odstavcem odsazen více doprava.")]
    public sealed class SetParagraphStyleOdsazenyCommand : RibbonCommandBase, ICommandBradavex {

        public SetParagraphStyleOdsazenyCommand(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker) { }

        public TemplateRibbon Execute() {
            if (CheckIfTemplateIseEdice()) {
                // The style literal is the third CommandInfo argument; the caption calls it
                // "Odsazený text" instead.
                TemplateRibbon.SetParagraphStyle("Odsazeny");
                return TemplateRibbon;
            }
            // Null tells the caller that the check failed and no style was applied.
            return null;
        }
    }
}
