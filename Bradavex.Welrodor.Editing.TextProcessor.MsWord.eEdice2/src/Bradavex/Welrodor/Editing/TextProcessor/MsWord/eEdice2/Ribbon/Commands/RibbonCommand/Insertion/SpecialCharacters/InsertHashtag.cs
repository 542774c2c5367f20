/*
 * A ribbon command that inserts one character through TemplateRibbon.InsertCharacter, but only
 * when the template check passes.
 */
namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon.Commands.RibbonCommand.Insertion.SpecialCharacters;
/// <summary>
/// Vložení hashtagu #
/// </summary>
[CommandInfo(
    category: "Vkládání znaků",
    name: "Vložit značku pro grafiku",
    tag: "0x23",
    tooltip: "Vloží znak #")]
public sealed class InsertHashtag(TemplateRibbon templateRibbon,
      Template.ITemplateChecker templateChecker) : RibbonCommandBase(templateRibbon, templateChecker), ICommandBradavex
{
    public TemplateRibbon Execute()
    {
        if (CheckIfTemplateIseEdice())
        {
            // The character is handed over as the string "0x23", the same value as the tag, rather
            // than as a char. A null result signals a failed check.
            TemplateRibbon.InsertCharacter("0x23");
            return TemplateRibbon;
        }
        else
            return null;
    }
}
