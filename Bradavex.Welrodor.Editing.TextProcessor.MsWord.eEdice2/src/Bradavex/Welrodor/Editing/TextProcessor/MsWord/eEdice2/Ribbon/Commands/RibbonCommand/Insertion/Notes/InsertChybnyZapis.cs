/*
 * A ribbon command that inserts a fixed note phrase, parentheses included, through
 * TemplateRibbon.InsertNote, and returns the ribbon.
 */
namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon.Commands.RibbonCommand.Insertion.Notes;

[CommandInfo(
    "Vkládání - poznámky",
    "Zjevně chybný (zkomolený) zápis",
    "zjevně chybný (zkomolený) zápis",
    "Vloží text \"Zjevně chybný (zkomolený) zápis\" označený znakovým stylem poznámka")]
public sealed class InsertChybnyZapis(TemplateRibbon templateRibbon,
    Template.ITemplateChecker templateChecker) : RibbonCommandBase(templateRibbon, templateChecker), ICommandBradavex
{
    public TemplateRibbon Execute()
    {
        // This runs without a template check. The whole phrase, with its parenthesised part, is
        // one literal identical to the CommandInfo tag.
        TemplateRibbon.InsertNote("zjevně chybný (zkomolený) zápis");
        return TemplateRibbon;
    }
}
