/*
 * A ribbon command that applies the prolozena_kurziva character style via
 * TemplateRibbon.SetCharacterStyle, guarded by the base template check.
 */
namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon.Commands.RibbonCommand.Marking.CharacterStyle;

[CommandInfo(
      category: "Značkování - znakové styly",
      name: "Nastav znakový styl ediční poznámka, proložená kurziva",
      tag: "prolozena_kurziva")]
public sealed class SetCharacterStyleProlozenaKurziva : RibbonCommandBase, ICommandBradavex
{
    /// <summary>
    /// The constructor simply hands both arguments to the base class.
    /// </summary>
    public SetCharacterStyleProlozenaKurziva(TemplateRibbon templateRibbon,
      Template.ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
    { }

    public TemplateRibbon Execute()
    {
        // The style string duplicates the CommandInfo tag. A failed check returns null.
        if (CheckIfTemplateIseEdice())
        {
            TemplateRibbon.SetCharacterStyle("prolozena_kurziva");
            return TemplateRibbon;
        }
        else
            return null;
    }
}
