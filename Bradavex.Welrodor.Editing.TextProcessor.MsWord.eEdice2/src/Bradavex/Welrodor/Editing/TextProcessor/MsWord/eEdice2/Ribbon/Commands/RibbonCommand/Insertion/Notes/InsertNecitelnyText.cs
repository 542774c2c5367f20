/*
 * A ribbon command that inserts a fixed note phrase through TemplateRibbon.InsertNote and returns
 * the ribbon.
 */
namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon.Commands.RibbonCommand.Insertion.Notes;

[CommandInfo(
    "Vkládání - poznámky",
    "Nečitelný text",
    "nečitelný text",
    "Vloží text \"Nečitelný text\" označený znakovým stylem poznámka")]
public sealed class InsertNecitelnyText(TemplateRibbon templateRibbon,
    Template.ITemplateChecker templateChecker) : RibbonCommandBase(templateRibbon, templateChecker), ICommandBradavex
{
    public TemplateRibbon Execute()
    {
        // This runs unguarded, so the result is never null. The inserted text is the tag string,
        // not the capitalised tooltip wording.
        TemplateRibbon.InsertNote("nečitelný text");
        return TemplateRibbon;
    }
}
