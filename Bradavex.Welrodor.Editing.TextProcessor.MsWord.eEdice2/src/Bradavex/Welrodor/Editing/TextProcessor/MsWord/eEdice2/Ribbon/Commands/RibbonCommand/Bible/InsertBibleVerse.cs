/*
 * A ribbon command that runs only when the base template check passes. It then fires the
 * Bible-insert button callback on the shared TemplateRibbon and returns that ribbon. Otherwise it
 * returns null and leaves the document untouched.
 */
namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon.Commands.RibbonCommand.Bible;

/// <summary>
/// Vložení biblického verše
/// </summary>
[CommandInfo(
    "Bible", 
    "Vložit biblický verš", 
    "vlozit_bibli",
    null)]
public sealed class InsertBibleVerse(TemplateRibbon templateRibbon,
      Template.ITemplateChecker templateChecker) : RibbonCommandBase(templateRibbon, templateChecker), ICommandBradavex
{
    public TemplateRibbon Execute()
    {
        if (CheckIfTemplateIseEdice())
        {
            TemplateRibbon.ButtonInsertBible_Callback(null);
            return TemplateRibbon;
        }
        else
            return null;
    }
}
