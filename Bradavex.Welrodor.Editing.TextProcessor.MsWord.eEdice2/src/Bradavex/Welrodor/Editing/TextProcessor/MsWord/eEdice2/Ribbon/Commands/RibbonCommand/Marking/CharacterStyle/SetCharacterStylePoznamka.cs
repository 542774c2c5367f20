/*
 * A ribbon command that applies the poznamka character style via TemplateRibbon.SetCharacterStyle,
 * guarded by the base template check.
 */
namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon.Commands.RibbonCommand.Marking.CharacterStyle;

[CommandInfo(
      category: "Značkování - znakové styly",
      name: "Nastav znakový styl poznámka",
      tag: "poznamka")]
public sealed class SetCharacterStylePoznamka : RibbonCommandBase, ICommandBradavex
{
    /// <summary>
    /// The constructor simply passes both arguments to the base class.
    /// </summary>
    public SetCharacterStylePoznamka(TemplateRibbon templateRibbon,
      Template.ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
    { }

    public TemplateRibbon Execute()
    {
        // The literal equals the CommandInfo tag. On a failed check, null is returned.
        if (CheckIfTemplateIseEdice())
        {
            TemplateRibbon.SetCharacterStyle("poznamka");
            return TemplateRibbon;
        }
        else
            return null;
    }
}
