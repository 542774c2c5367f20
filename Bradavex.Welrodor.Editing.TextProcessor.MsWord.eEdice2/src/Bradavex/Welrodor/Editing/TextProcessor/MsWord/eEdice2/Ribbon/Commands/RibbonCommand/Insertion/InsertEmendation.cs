/*
 * A ribbon command that asks the shared TemplateRibbon to mark the selected text for emendation,
 * then returns that ribbon.
 */
namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon.Commands.RibbonCommand.Insertion;
/// <summary>
/// Vložení textu pro emendaci
/// </summary>
[CommandInfo(
      category: "Vkládání - Pomůcky",
      name: "Vložit jako text pramene",
      tag: "OznacTextProEmendaci",
      tooltip: "Zkopíruje vybraný text a označí ho znakovým stylem pramen.")]
public sealed class InsertEmendation(TemplateRibbon templateRibbon,
      Template.ITemplateChecker templateChecker) : RibbonCommandBase(templateRibbon, templateChecker), ICommandBradavex
{
    /// <summary>
    /// No template check runs here, unlike the guarded commands, so Execute always calls
    /// InsertEmendation and never returns null.
    /// </summary>
    public TemplateRibbon Execute()
    {
        TemplateRibbon.InsertEmendation();
        return TemplateRibbon;
    }
}
