/*
 * A ribbon command that applies the character style interni_poznamka through
 * TemplateRibbon.SetCharacterStyle when the template check passes, and returns null otherwise.
 */
namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon.Commands.RibbonCommand.Marking.CharacterStyle;

/// <summary>
/// Nastavit znakový styl interní poznámka
/// </summary>
[CommandInfo(
  category: "Značkování - znakové styly",
  name: "Nastav znakový styl interní poznámka",
  tag: "interni_poznamka")]
public sealed class SetCharacterStyleInterniPoznamka : RibbonCommandBase, ICommandBradavex
{
    /// <summary>
    /// The constructor only forwards both dependencies to RibbonCommandBase, so the command holds
    /// no state of its own.
    /// </summary>
    public SetCharacterStyleInterniPoznamka(TemplateRibbon templateRibbon,
      Template.ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
    { }

    public TemplateRibbon Execute()
    {
        // The style name duplicates the attribute tag, so a rename needs both changed.
        if (CheckIfTemplateIseEdice())
        {
            TemplateRibbon.SetCharacterStyle("interni_poznamka");
            return TemplateRibbon;
        }
        else
            return null;
    }
}
