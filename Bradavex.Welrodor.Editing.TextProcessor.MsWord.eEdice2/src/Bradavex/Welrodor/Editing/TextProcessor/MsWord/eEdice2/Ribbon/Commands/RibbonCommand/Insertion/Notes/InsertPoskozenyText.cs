/*
 * A ribbon command that inserts a fixed note phrase through TemplateRibbon.InsertNote and returns
 * the same ribbon.
 */
namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon.Commands.RibbonCommand.Insertion.Notes;

[CommandInfo(
    "Vkládání - poznámky",
    "Poškozený text",
    "poškozený text",
    "Vloží text \"Poškozený text\" označený znakovým stylem poznámka")]
public sealed class InsertPoskozenyText(TemplateRibbon templateRibbon,
    Template.ITemplateChecker templateChecker) : RibbonCommandBase(templateRibbon, templateChecker), ICommandBradavex
{
    public TemplateRibbon Execute()
    {
        // This runs without a CheckIfTemplateIseEdice guard. The phrase equals the tag value
        // rather than the capitalised tooltip text.
        TemplateRibbon.InsertNote("poškozený text");
        return TemplateRibbon;
    }
}
