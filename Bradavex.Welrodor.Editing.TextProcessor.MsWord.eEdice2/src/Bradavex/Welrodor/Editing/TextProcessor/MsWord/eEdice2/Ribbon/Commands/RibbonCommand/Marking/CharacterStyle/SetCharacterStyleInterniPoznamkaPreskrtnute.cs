/*
 * A ribbon command that applies the character style interni_poznamka_preskrtnute through
 * TemplateRibbon.SetCharacterStyle, guarded by the template check.
 */
namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon.Commands.RibbonCommand.Marking.CharacterStyle;

[CommandInfo(
      category: "Značkování - znakové styly",
      name: "Nastav znakový styl interní poznámka, přeškrtnuté",
      tag: "interni_poznamka_preskrtnute")]
public sealed class SetCharacterStyleInterniPoznamkaPreskrtnute : RibbonCommandBase, ICommandBradavex
{
    /// <summary>
    /// The constructor forwards both dependencies to the base class and holds no fields of its own.
    /// </summary>
    public SetCharacterStyleInterniPoznamkaPreskrtnute(TemplateRibbon templateRibbon,
      Template.ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
    { }

    public TemplateRibbon Execute()
    {
        // Without a matching template nothing is styled and null is returned. The literal mirrors
        // the attribute tag.
        if (CheckIfTemplateIseEdice())
        {
            TemplateRibbon.SetCharacterStyle("interni_poznamka_preskrtnute");
            return TemplateRibbon;
        }
        else
            return null;
    }
}
