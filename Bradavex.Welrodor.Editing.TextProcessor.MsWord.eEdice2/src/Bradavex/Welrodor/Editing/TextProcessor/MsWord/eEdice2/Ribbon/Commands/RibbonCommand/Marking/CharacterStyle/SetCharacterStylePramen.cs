/*
 * A ribbon command that applies the pramen character style via TemplateRibbon.SetCharacterStyle if
 * the base template check passes.
 */
namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon.Commands.RibbonCommand.Marking.CharacterStyle;

[CommandInfo(
      category: "Značkování - znakové styly",
      name: "Nastav znakový styl chyba v prameni",
      tag: "pramen")]
public sealed class SetCharacterStylePramen : RibbonCommandBase, ICommandBradavex
{
    /// <summary>
    /// The constructor just forwards its arguments to RibbonCommandBase.
    /// </summary>
    public SetCharacterStylePramen(TemplateRibbon templateRibbon,
      Template.ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
    { }

    public TemplateRibbon Execute()
    {
        // On failure nothing is styled and null is returned.
        if (CheckIfTemplateIseEdice())
        {
            TemplateRibbon.SetCharacterStyle("pramen");
            return TemplateRibbon;
        }
        else
            return null;
    }
}
