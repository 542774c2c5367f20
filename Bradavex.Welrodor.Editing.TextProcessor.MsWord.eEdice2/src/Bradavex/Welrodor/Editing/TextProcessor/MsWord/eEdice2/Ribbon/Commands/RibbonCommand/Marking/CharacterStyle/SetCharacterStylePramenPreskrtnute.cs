/*
 * A ribbon command that applies the pramen_preskrtnute character style on the shared
 * TemplateRibbon when the template check passes.
 */
namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon.Commands.RibbonCommand.Marking.CharacterStyle;

[CommandInfo(
      category: "Značkování - znakové styly",
      name: "Nastav znakový styl chyba v prameni, přeškrtnuté",
      tag: "pramen_preskrtnute")]
public sealed class SetCharacterStylePramenPreskrtnute : RibbonCommandBase, ICommandBradavex
{
    /// <summary>
    /// The constructor only forwards both dependencies to RibbonCommandBase.
    /// </summary>
    public SetCharacterStylePramenPreskrtnute(TemplateRibbon templateRibbon,
      Template.ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
    { }

    public TemplateRibbon Execute()
    {
        // If the check fails, null is returned and the document keeps its current styling.
        if (CheckIfTemplateIseEdice())
        {
            TemplateRibbon.SetCharacterStyle("pramen_preskrtnute");
            return TemplateRibbon;
        }
        else
            return null;
    }
}
