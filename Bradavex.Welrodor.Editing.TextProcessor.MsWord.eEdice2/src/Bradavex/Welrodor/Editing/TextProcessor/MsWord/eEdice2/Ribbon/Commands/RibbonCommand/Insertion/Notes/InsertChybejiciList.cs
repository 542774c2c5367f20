/*
 * A ribbon command that inserts a fixed note phrase through TemplateRibbon.InsertNote and returns
 * the ribbon.
 */
namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon.Commands.RibbonCommand.Insertion.Notes;

[CommandInfo(
    "Vkládání - poznámky",
    "Chybějící list",
    "chybějící list",
    "Vloží text \"Chybějící list\" označený znakovým stylem poznámka")]
public sealed class InsertChybejiciList(TemplateRibbon templateRibbon,
    Template.ITemplateChecker templateChecker) : RibbonCommandBase(templateRibbon, templateChecker), ICommandBradavex
{
    public TemplateRibbon Execute()
    {
        // This runs without a template check. The phrase is passed in lower case, matching the
        // CommandInfo tag rather than the capitalised tooltip.
        TemplateRibbon.InsertNote("chybějící list");
        return TemplateRibbon;
    }
}
