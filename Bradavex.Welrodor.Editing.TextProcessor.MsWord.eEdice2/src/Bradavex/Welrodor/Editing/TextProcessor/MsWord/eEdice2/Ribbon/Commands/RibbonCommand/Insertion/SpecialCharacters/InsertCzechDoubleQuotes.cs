/*
 * A ribbon command that inserts a double-quote snippet through TemplateRibbon.InsertSnippet, but
 * only when the base template check passes.
 */
namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon.Commands.RibbonCommand.Insertion.SpecialCharacters;
/// <summary>
/// Vložení dvojitých uvozovek
/// </summary>
[CommandInfo(
    category: "Vkládání znaků",
    name: "Vložit dvojité uvozovky",
    tag: "„“|1",
    tooltip: "Vloží dvojité uvozovky.")]
public sealed class InsertCzechDoubleQuotes(TemplateRibbon templateRibbon,
      Template.ITemplateChecker templateChecker) : RibbonCommandBase(templateRibbon, templateChecker), ICommandBradavex
{
    public TemplateRibbon Execute()
    {
        // If the check fails, nothing is inserted and null is returned. The snippet literal is the
        // same string as the CommandInfo tag, so both must change together.
        if (CheckIfTemplateIseEdice())
        {
            TemplateRibbon.InsertSnippet("„“|1");
            return TemplateRibbon;
        }
        else
            return null;
    }
}
