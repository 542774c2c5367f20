/*
 * A ribbon command that applies the soubor character style via TemplateRibbon.SetCharacterStyle if
 * the base template check passes.
 */
namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon.Commands.RibbonCommand.Marking.CharacterStyle;

[CommandInfo(
      category: "Značkování - znakové styly",
      name: "Nastav znakový styl soubor",
      tag: "soubor")]
public sealed class SetCharacterStyleSoubor : RibbonCommandBase, ICommandBradavex
{
    /// <summary>
    /// The constructor forwards the ribbon and checker to RibbonCommandBase and holds no state.
    /// </summary>
    public SetCharacterStyleSoubor(TemplateRibbon templateRibbon,
      Template.ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
    { }

    public TemplateRibbon Execute()
    {
        // A failed check leaves the text unstyled and returns null.
        if (CheckIfTemplateIseEdice())
        {
            TemplateRibbon.SetCharacterStyle("soubor");
            return TemplateRibbon;
        }
        else
            return null;
    }
}
