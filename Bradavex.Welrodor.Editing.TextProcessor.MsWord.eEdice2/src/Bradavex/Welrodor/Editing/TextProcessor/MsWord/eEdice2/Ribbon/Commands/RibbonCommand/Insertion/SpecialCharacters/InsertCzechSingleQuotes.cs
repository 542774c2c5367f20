/*
 * A ribbon command that inserts a single-quote snippet through TemplateRibbon.InsertSnippet, but
 * only after the base template check succeeds.
 */
namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon.Commands.RibbonCommand.Insertion.SpecialCharacters;
/// <summary>
/// Vložení jednoduchých uvozovek
/// </summary>
[CommandInfo(
    category: "Vkládání znaků",
    name: "Vložit jednoduché uvozovky",
    tag: "‚‘|1",
    tooltip: "Vloží jednoduché uvozovky.")]
public sealed class InsertCzechSingleQuotes(TemplateRibbon templateRibbon,
      Template.ITemplateChecker templateChecker) : RibbonCommandBase(templateRibbon, templateChecker), ICommandBradavex
{
    public TemplateRibbon Execute()
    {
        // A failed check means no insertion and a null result. The snippet text is identical to
        // the tag in CommandInfo, including its suffix after the bar.
        if (CheckIfTemplateIseEdice())
        {
            TemplateRibbon.InsertSnippet("‚‘|1");
            return TemplateRibbon;
        }
        else
            return null;
    }
}
