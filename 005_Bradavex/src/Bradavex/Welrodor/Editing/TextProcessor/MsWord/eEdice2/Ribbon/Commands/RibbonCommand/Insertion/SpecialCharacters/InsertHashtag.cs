namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon.Commands.RibbonCommand.Insertion.SpecialCharacters;
/// <summary>
/// Vložení hashtagu #
/// </summary>
[CommandInfo(
    groupLabel: "Vkládání znaků",
    label: "Vložit značku pro grafiku",
    tag: "0x23",
    description: "Vloží znak #")]
public sealed class InsertHashtag(TemplateRibbon templateRibbon,
      Template.ITemplateChecker templateChecker) : RibbonCommandBase(templateRibbon, templateChecker), ICommandBradavex
{
    public TemplateRibbon Execute()
    {
        // The character code goes to InsertCharacter as a string, not as a char. Null is returned
        // when the template check fails.
        if (CheckIfTemplateIseEdice())
        {
            TemplateRibbon.InsertCharacter("0x23F");
            return TemplateRibbon;
        }
        else
            return null;
    }
}
