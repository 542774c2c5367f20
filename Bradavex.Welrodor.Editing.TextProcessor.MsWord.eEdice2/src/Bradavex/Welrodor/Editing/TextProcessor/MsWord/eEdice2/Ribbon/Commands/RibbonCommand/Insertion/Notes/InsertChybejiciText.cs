/*
 * A ribbon command that inserts a fixed note phrase via TemplateRibbon.InsertNote and returns the
 * same ribbon instance.
 */
namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon.Commands.RibbonCommand.Insertion.Notes;

[CommandInfo(
    "Vkládání - poznámky",
    "Chybějící text",
    "chybějící text",
    "Vloží text \"Chybějící text\" označený znakovým stylem poznámka")]
public sealed class InsertChybejiciText(TemplateRibbon templateRibbon,
    Template.ITemplateChecker templateChecker) : RibbonCommandBase(templateRibbon, templateChecker), ICommandBradavex
{
    public TemplateRibbon Execute()
    {
        // There is no CheckIfTemplateIseEdice guard, so this always returns the ribbon. The
        // lower-case text mirrors the tag value.
        TemplateRibbon.InsertNote("chybějící text");
        return TemplateRibbon;
    }
}
