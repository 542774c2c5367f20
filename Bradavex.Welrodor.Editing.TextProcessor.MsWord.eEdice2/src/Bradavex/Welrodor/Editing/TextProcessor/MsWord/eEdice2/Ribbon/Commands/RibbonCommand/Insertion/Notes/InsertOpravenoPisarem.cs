/*
 * A ribbon command that inserts a fixed note phrase through TemplateRibbon.InsertNote and returns
 * the ribbon.
 */
namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon.Commands.RibbonCommand.Insertion.Notes;

[CommandInfo(
    "Vkládání - poznámky",
    "Opraveno písařem",
    "opraveno písařem",
    "Vloží text \"Opraveno písařem\" označený znakovým stylem poznámka")]
public sealed class InsertOpravenoPisarem(TemplateRibbon templateRibbon,
    Template.ITemplateChecker templateChecker) : RibbonCommandBase(templateRibbon, templateChecker), ICommandBradavex
{
    public TemplateRibbon Execute()
    {
        // This always executes, with no template check. The lower-case literal is the same string
        // as the CommandInfo tag.
        TemplateRibbon.InsertNote("opraveno písařem");
        return TemplateRibbon;
    }
}
