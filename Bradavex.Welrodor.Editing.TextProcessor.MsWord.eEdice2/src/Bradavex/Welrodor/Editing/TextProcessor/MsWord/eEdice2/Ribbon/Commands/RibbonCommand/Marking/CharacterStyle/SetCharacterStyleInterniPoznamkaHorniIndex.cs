
/*
 * A ribbon command that sets the character style interni_poznamka_horni_index on the shared
 * TemplateRibbon, provided the base template check passes.
 */
namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon.Commands.RibbonCommand.Marking.CharacterStyle;

/// <summary>
/// Nastavit znakový styl interní poznámka, horní index
/// </summary>
[CommandInfo(
  category: "Značkování - znakové styly",
  name: "Nastav znakový styl interní poznámka, horní index",
  tag: "interni_poznamka_horni_index",
  tooltip: "Obsahuje autorův neveřejný komentář v horním indexu " +
"(nedostane se do finální podoby textu pro Manuscriptorium, ediční modul, elektronickou knihu ani textovou banku).")]
public class SetCharacterStyleInterniPoznamkaHorniIndex : RibbonCommandBase, ICommandBradavex
{
    /// <summary>
    /// The constructor passes both dependencies straight to the base class and stores nothing
    /// itself.
    /// </summary>
    public SetCharacterStyleInterniPoznamkaHorniIndex(TemplateRibbon templateRibbon,
        Template.ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
    { }

    public TemplateRibbon Execute()
    {

        // When the check fails, no style is set and null is returned. When it succeeds, the same
        // ribbon instance is returned.
        if (CheckIfTemplateIseEdice())
        {
            TemplateRibbon.SetCharacterStyle("interni_poznamka_horni_index");
            return TemplateRibbon;
        }
        else
            return null;
    }
}
