/*
 * A ribbon command that applies the lemma character style through
 * TemplateRibbon.SetCharacterStyle, but only when the base template check succeeds.
 */
namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon.Commands.RibbonCommand.Marking.CharacterStyle;

[CommandInfo(
      category: "Značkování - znakové styly",
      name: "Nastav znakový styl lemma",
      tag: "lemma")]
public sealed class SetCharacterStyleLemma : RibbonCommandBase, ICommandBradavex
{
    /// <summary>
    /// The constructor passes both dependencies to the base class and stores nothing else.
    /// </summary>
    public SetCharacterStyleLemma(TemplateRibbon templateRibbon,
      Template.ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
    { }

    public TemplateRibbon Execute()
    {
        // A failed check returns null and leaves the text untouched.
        if (CheckIfTemplateIseEdice())
        {
            TemplateRibbon.SetCharacterStyle("lemma");
            return TemplateRibbon;
        }
        else
            return null;
    }
}
