/*
 * A ribbon command that applies the pramen_horni_index character style through
 * TemplateRibbon.SetCharacterStyle, guarded by the template check.
 */
namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon.Commands.RibbonCommand.Marking.CharacterStyle;

[CommandInfo(
      category: "Značkování - znakové styly",
      name: "Nastav znakový styl chyba v prameni, horní index",
      tag: "pramen_horni_index")]
public sealed class SetCharacterStylePramenHorniIndex : RibbonCommandBase, ICommandBradavex
{
    /// <summary>
    /// The constructor passes the ribbon and checker on to the base class and stores nothing.
    /// </summary>
    public SetCharacterStylePramenHorniIndex(TemplateRibbon templateRibbon,
      Template.ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
    { }

    public TemplateRibbon Execute()
    {
        // The style literal mirrors the tag. A null result means the check failed.
        if (CheckIfTemplateIseEdice())
        {
            TemplateRibbon.SetCharacterStyle("pramen_horni_index");
            return TemplateRibbon;
        }
        else
            return null;
    }
}
