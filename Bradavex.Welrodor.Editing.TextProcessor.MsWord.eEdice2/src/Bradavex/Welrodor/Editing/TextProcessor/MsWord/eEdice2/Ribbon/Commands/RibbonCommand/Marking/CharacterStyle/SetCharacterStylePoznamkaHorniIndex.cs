/*
 * A ribbon command that applies the poznamka_horni_index character style through
 * TemplateRibbon.SetCharacterStyle when the template check passes, and returns null otherwise.
 */
namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon.Commands.RibbonCommand.Marking.CharacterStyle;

[CommandInfo(
      category: "Značkování - znakové styly",
      name: "Nastav znakový styl poznámka, horní index",
      tag: "poznamka_horni_index",
      tooltip: "Obsahuje text v horním indexu v poznámce.")]
public sealed class SetCharacterStylePoznamkaHorniIndex : RibbonCommandBase, ICommandBradavex
{
    /// <summary>
    /// The constructor only forwards both dependencies to RibbonCommandBase and keeps no state.
    /// </summary>
    public SetCharacterStylePoznamkaHorniIndex(TemplateRibbon templateRibbon,
      Template.ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
    { }

    public TemplateRibbon Execute()
    {
        // The style string must keep matching the tag declared in CommandInfo above.
        if (CheckIfTemplateIseEdice())
        {
            TemplateRibbon.SetCharacterStyle("poznamka_horni_index");
            return TemplateRibbon;
        }
        else
            return null;
    }
}
