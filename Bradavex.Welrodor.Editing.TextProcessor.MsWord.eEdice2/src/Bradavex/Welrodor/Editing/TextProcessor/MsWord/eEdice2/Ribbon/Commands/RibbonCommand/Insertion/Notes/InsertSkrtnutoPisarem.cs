/*
 * A ribbon command that inserts a fixed note phrase via TemplateRibbon.InsertNote and returns the
 * ribbon.
 */
namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon.Commands.RibbonCommand.Insertion.Notes;

[CommandInfo(
    "Vkládání - poznámky",
    "Škrtnuto písařem",
    "škrtnuto písařem",
    "Vloží text \"Škrtnuto písařem\" označený znakovým stylem poznámka")]
public sealed class InsertSkrtnutoPisarem(TemplateRibbon templateRibbon,
    Template.ITemplateChecker templateChecker) : RibbonCommandBase(templateRibbon, templateChecker), ICommandBradavex
{
    public TemplateRibbon Execute()
    {
        // There is no template check here. The literal mirrors the attribute tag, so a change to
        // one needs a change to the other.
        TemplateRibbon.InsertNote("škrtnuto písařem");
        return TemplateRibbon;
    }
}
