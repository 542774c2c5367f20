/*
 * A ribbon command that inserts a fixed plural note phrase through TemplateRibbon.InsertNote and
 * returns the ribbon.
 */
namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon.Commands.RibbonCommand.Insertion.Notes;

[CommandInfo(
    "Vkládání - poznámky",
    "Chybějící listy",
    "chybějící listy",
    "Vloží text \"Chybějící listy\" označený znakovým stylem poznámka")]
public sealed class InsertChybejiciListy(TemplateRibbon templateRibbon,
    Template.ITemplateChecker templateChecker) : RibbonCommandBase(templateRibbon, templateChecker), ICommandBradavex
{
    public TemplateRibbon Execute()
    {
        // This runs without a template check. The literal equals the attribute tag, so a change to
        // one should be made in both places.
        TemplateRibbon.InsertNote("chybějící listy");
        return TemplateRibbon;
    }
}
