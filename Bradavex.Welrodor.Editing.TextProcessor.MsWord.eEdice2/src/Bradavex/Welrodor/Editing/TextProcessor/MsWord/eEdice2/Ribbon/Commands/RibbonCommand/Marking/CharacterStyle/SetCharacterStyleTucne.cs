/*
 * A ribbon command that applies the tucne character style on the shared TemplateRibbon when the
 * template check passes.
 */
namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon.Commands.RibbonCommand.Marking.CharacterStyle;

[CommandInfo(
      category: "Značkování - znakové styly",
      name: "Nastav znakový styl ediční poznámka, tučné",
      tag: "tucne")]
public sealed class SetCharacterStyleTucne : RibbonCommandBase, ICommandBradavex
{
    /// <summary>
    /// The constructor simply forwards both dependencies to the base class.
    /// </summary>
    public SetCharacterStyleTucne(TemplateRibbon templateRibbon,
      Template.ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
    { }

    public TemplateRibbon Execute()
    {
        // The style name equals the attribute tag. A null result means the check rejected the
        // template.
        if (CheckIfTemplateIseEdice())
        {
            TemplateRibbon.SetCharacterStyle("tucne");
            return TemplateRibbon;
        }
        else
            return null;
    }
}
