/*
 * A ribbon command that inserts a fixed note phrase via TemplateRibbon.InsertNote and hands back
 * the ribbon.
 */
namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon.Commands.RibbonCommand.Insertion.Notes;

[CommandInfo(
    "Vkládání - poznámky",
    "Nejisté čtení", 
    "nejisté čtení",
    "Vloží text \"Nejisté čtení\" označený znakovým stylem poznámka")]
public sealed class InsertNejisteCteni(TemplateRibbon templateRibbon,
    Template.ITemplateChecker templateChecker) : RibbonCommandBase(templateRibbon, templateChecker), ICommandBradavex
{
    public TemplateRibbon Execute()
    {
        // There is no template check here. The literal duplicates the attribute tag, so the two
        // must stay in step.
        TemplateRibbon.InsertNote("nejisté čtení");
        return TemplateRibbon;
    }
}
