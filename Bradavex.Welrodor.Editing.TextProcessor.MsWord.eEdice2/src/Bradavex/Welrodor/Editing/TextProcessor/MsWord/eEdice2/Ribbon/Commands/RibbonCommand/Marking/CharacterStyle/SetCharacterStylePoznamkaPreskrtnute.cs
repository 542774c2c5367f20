/*
 * A ribbon command whose Execute applies the poznamka_kurziva character style, the same value as
 * its tag and display name, guarded by the template check.
 */
namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon.Commands.RibbonCommand.Marking.CharacterStyle;

[CommandInfo(
      category: "Značkování - znakové styly",
      name: "Nastav znakový styl poznámka, kurzíva",
      tag: "poznamka_kurziva")]
public sealed class SetCharacterStylePoznamkaPreskrtnute : RibbonCommandBase, ICommandBradavex
{
    /// <summary>
    /// The constructor hands both dependencies to the base class unchanged.
    /// </summary>
    public SetCharacterStylePoznamkaPreskrtnute(TemplateRibbon templateRibbon,
      Template.ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
    { }

    public TemplateRibbon Execute()
    {
        // Only a passing check applies the style and returns the ribbon; otherwise the result is
        // null.
        if (CheckIfTemplateIseEdice())
        {
            TemplateRibbon.SetCharacterStyle("poznamka_kurziva");
            return TemplateRibbon;
        }
        else
            return null;
    }
}
