/*
 * A ribbon command that inserts one character through TemplateRibbon.InsertCharacter, guarded by
 * the base template check.
 */
namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon.Commands.RibbonCommand.Insertion.SpecialCharacters;
/// <summary>
/// Vložení s dlouhého
/// </summary>
[CommandInfo(
    category: "Vkládání znaků",
    name: "Vložit dlouhé s",
    tag: "0x17F",
    tooltip: "Vloží dlouhé s.")]
public sealed class InsertLongS(TemplateRibbon templateRibbon,
      Template.ITemplateChecker templateChecker) : RibbonCommandBase(templateRibbon, templateChecker), ICommandBradavex
{
    public TemplateRibbon Execute()
    {
        if (CheckIfTemplateIseEdice())
        {
            // The code is passed as the string "0x17F", identical to the CommandInfo tag, and
            // InsertCharacter receives it unchanged. Without a matching template, null is
            // returned.
            TemplateRibbon.InsertCharacter("0x17F");
            return TemplateRibbon;
        }
        else
            return null;
    }
}
