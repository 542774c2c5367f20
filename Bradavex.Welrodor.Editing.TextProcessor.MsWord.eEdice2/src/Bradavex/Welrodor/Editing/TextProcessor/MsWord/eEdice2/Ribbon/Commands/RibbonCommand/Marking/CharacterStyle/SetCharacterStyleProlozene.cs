/*
 * A ribbon command that applies the prolozene character style through
 * TemplateRibbon.SetCharacterStyle when the template check succeeds.
 */
namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon.Commands.RibbonCommand.Marking.CharacterStyle;

[CommandInfo(
      category: "Značkování - znakové styly",
      name: "Nastav znakový styl ediční poznámka, proložené",
      tag: "prolozene")]
public sealed class SetCharacterStyleProlozene : RibbonCommandBase, ICommandBradavex
{
    /// <summary>
    /// The constructor forwards both dependencies unchanged to RibbonCommandBase.
    /// </summary>
    public SetCharacterStyleProlozene(TemplateRibbon templateRibbon,
      Template.ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
    { }

    public TemplateRibbon Execute()
    {
        // Without a passing check, no style is set and null comes back.
        if (CheckIfTemplateIseEdice())
        {
            TemplateRibbon.SetCharacterStyle("prolozene");
            return TemplateRibbon;
        }
        else
            return null;
    }
}
