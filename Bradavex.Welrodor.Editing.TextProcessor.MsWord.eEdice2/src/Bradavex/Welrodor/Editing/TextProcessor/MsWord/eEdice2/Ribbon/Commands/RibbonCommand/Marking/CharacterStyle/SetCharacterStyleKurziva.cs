/*
 * A ribbon command that applies the kurziva character style via TemplateRibbon.SetCharacterStyle
 * if the template check passes, and returns null otherwise.
 */
namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon.Commands.RibbonCommand.Marking.CharacterStyle;

[CommandInfo(
      category: "Značkování - znakové styly",
      name: "Nastav znakový styl ediční poznámka, kurziva",
      tag: "kurziva")]
public sealed class SetCharacterStyleKurziva : RibbonCommandBase, ICommandBradavex
{
    /// <summary>
    /// The constructor only forwards its arguments to RibbonCommandBase.
    /// </summary>
    public SetCharacterStyleKurziva(TemplateRibbon templateRibbon,
      Template.ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
    { }

    public TemplateRibbon Execute()
    {
        // The style name is the same literal as the tag, so the two must change together.
        if (CheckIfTemplateIseEdice())
        {
            TemplateRibbon.SetCharacterStyle("kurziva");
            return TemplateRibbon;
        }
        else
            return null;
    }
}
