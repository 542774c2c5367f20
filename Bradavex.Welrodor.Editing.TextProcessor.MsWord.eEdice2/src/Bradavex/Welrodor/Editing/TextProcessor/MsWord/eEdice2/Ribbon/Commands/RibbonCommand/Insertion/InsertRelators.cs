/*
 * A ribbon command that has the shared TemplateRibbon put relator characters around the selection,
 * or at the cursor, and returns that ribbon.
 */
namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon.Commands.RibbonCommand.Insertion;
/// <summary>
/// Vložení relátorů
/// </summary>
[CommandInfo(
    category: "Vkládání - Pomůcky",
    name: "Ohraničit úsek textu ({})",
    tag: "VlozRelatory",
    tooltip: "Vloží znaky { a } označené stylem " +
                 "relátor na začátek a konec vybraného bloku textu, " +
                 "příp. na pozici kurzoru, pokud není vybrán text")]
public sealed class InsertRelators(TemplateRibbon templateRibbon,
      Template.ITemplateChecker templateChecker) : RibbonCommandBase(templateRibbon, templateChecker), ICommandBradavex
{
    /// <summary>
    /// No template check guards this call, so Execute always forwards to InsertRelators and always
    /// returns the ribbon instead of null.
    /// </summary>
    public TemplateRibbon Execute()
    {
        TemplateRibbon.InsertRelators();
        return TemplateRibbon;
    }
}
