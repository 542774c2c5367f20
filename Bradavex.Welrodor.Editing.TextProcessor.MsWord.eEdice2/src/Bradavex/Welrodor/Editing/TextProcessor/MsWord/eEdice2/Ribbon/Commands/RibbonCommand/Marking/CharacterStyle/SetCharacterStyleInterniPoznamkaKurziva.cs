/*
 * A ribbon command that applies the character style interni_poznamka_kurziva via
 * TemplateRibbon.SetCharacterStyle when the template check passes.
 */
namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon.Commands.RibbonCommand.Marking.CharacterStyle;

[CommandInfo(
      category: "Značkování - znakové styly",
      name: "Nastav znakový styl interní poznámka, kurzíva",
      tag: "interni_poznamka_kurziva")]
public sealed class SetCharacterStyleInterniPoznamkaKurziva : RibbonCommandBase, ICommandBradavex
{
    /// <summary>
    /// The constructor just hands the ribbon and checker to RibbonCommandBase.
    /// </summary>
    public SetCharacterStyleInterniPoznamkaKurziva(TemplateRibbon templateRibbon,
      Template.ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
    { }

    public TemplateRibbon Execute()
    {
        // A failed check yields null with no styling. The style string must keep matching the
        // CommandInfo tag.
        if (CheckIfTemplateIseEdice())
        {
            TemplateRibbon.SetCharacterStyle("interni_poznamka_kurziva");
            return TemplateRibbon;
        }
        else
            return null;
    }
}
