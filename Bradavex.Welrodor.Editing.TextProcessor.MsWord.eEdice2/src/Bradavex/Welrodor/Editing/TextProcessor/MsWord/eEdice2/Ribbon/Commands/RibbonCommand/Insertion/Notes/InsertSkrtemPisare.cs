/*
 * A ribbon command that inserts a fixed note phrase through TemplateRibbon.InsertNote and returns
 * the ribbon.
 */
namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon.Commands.RibbonCommand.Insertion.Notes;

[CommandInfo(
    "Vkládání - poznámky",
    "Škrtem písaře",
    "škrtem písaře",
    "Vloží text \"Šktrtem písaře\" označený znakovým stylem poznámka")]
public sealed class InsertSkrtemPisare(TemplateRibbon templateRibbon,
    Template.ITemplateChecker templateChecker) : RibbonCommandBase(templateRibbon, templateChecker), ICommandBradavex
{
    public TemplateRibbon Execute()
    {
        // This runs unguarded, so it never returns null. The inserted literal is identical to the
        // CommandInfo tag, not to the tooltip wording.
        TemplateRibbon.InsertNote("škrtem písaře");
        return TemplateRibbon;
    }
}
