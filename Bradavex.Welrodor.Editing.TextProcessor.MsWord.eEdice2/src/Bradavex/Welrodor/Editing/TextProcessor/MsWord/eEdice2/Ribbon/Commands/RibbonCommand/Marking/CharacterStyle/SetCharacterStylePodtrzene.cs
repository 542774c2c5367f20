/*
 * A ribbon command that applies the podtrzene character style on the shared TemplateRibbon when
 * the template check passes. This class is not sealed.
 */
namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon.Commands.RibbonCommand.Marking.CharacterStyle;

[CommandInfo(
  category: "Značkování - znakové styly",
  name: "Nastav znakový styl ediční poznámka, podtržené",
  tag: "podtrzene")]
public class SetCharacterStylePodtrzene : RibbonCommandBase, ICommandBradavex
{
    /// <summary>
    /// The constructor forwards the ribbon and checker unchanged to RibbonCommandBase.
    /// </summary>
    public SetCharacterStylePodtrzene(TemplateRibbon templateRibbon,
      Template.ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
    { }

    public TemplateRibbon Execute()
    {
        // A null result means the check failed and no style was set.
        if (CheckIfTemplateIseEdice())
        {
            TemplateRibbon.SetCharacterStyle("podtrzene");
            return TemplateRibbon;
        }
        else
            return null;
    }
}
