/*
 * A ribbon command that applies the relator character style through
 * TemplateRibbon.SetCharacterStyle, guarded by the template check.
 */
namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon.Commands.RibbonCommand.Marking.CharacterStyle;

[CommandInfo(
      category: "Značkování - znakové styly",
      name: "Nastav znakový styl relátor",
      tag: "relator")]
public sealed class SetCharacterStyleRelator : RibbonCommandBase, ICommandBradavex
{
    /// <summary>
    /// The constructor only passes its arguments on to the base class.
    /// </summary>
    public SetCharacterStyleRelator(TemplateRibbon templateRibbon,
      Template.ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
    { }

    public TemplateRibbon Execute()
    {
        // The literal must keep matching the tag. On failure, null is returned.
        if (CheckIfTemplateIseEdice())
        {
            TemplateRibbon.SetCharacterStyle("relator");
            return TemplateRibbon;
        }
        else
            return null;
    }
}
