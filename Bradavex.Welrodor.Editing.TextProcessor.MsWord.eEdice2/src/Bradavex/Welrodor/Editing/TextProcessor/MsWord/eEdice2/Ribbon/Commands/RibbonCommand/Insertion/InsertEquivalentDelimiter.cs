/*
 * A ribbon command that has the shared TemplateRibbon insert the styled entry delimiter and hands
 * back that same ribbon.
 */
namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon.Commands.RibbonCommand.Insertion;
/// <summary>
/// Vložení delimitátoru hesel
/// </summary>
[CommandInfo(category: "Vkládání - Pomůcky",
    name: "Vložit delimitátor hesel",
    tag: "VlozDelimitatorEkvivalentu",
    tooltip: "Vloží svislici | označenou znakovým stylem delimitátor hesel.")]
public sealed class InsertEquivalentDelimiter(TemplateRibbon templateRibbon,
      Template.ITemplateChecker templateChecker) : RibbonCommandBase(templateRibbon, templateChecker), ICommandBradavex
{
    /// <summary>
    /// This skips CheckIfTemplateIseEdice, so the insertion is attempted in any document and the
    /// ribbon is always returned, never null.
    /// </summary>
    public TemplateRibbon Execute()
    {
        TemplateRibbon.InsertEquivalentDelimiter();
        return TemplateRibbon;
    }
}
