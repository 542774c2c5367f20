/*
 * Applies the paragraph style "Komercni_titul" via TemplateRibbon.SetParagraphStyle when
 * CheckIfTemplateIseEdice passes, and returns the ribbon.
 */
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Template;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon.Commands.RibbonCommand.Marking.ParagraphStyle {
    [CommandInfo("Značkování - odstavcové styly", "Nastav odstavcový styl Komerční titul", "Komercni_titul", "Obsahuje titul, který se bude uvádět při publikaci textu zejména pro neodbornou veřejnost; slouží pro označení titulu elektronické knihy.")]
    public sealed class SetParagraphStyleKomercniTitulCommand : RibbonCommandBase, ICommandBradavex {

        public SetParagraphStyleKomercniTitulCommand(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker) { }

        public TemplateRibbon Execute() {
            if (CheckIfTemplateIseEdice()) {
                // The literal is the same text as the third CommandInfo argument, with an
                // underscore and without diacritics.
                TemplateRibbon.SetParagraphStyle("Komercni_titul");
                return TemplateRibbon;
            }
            // Null marks the failed check; callers must not use the result as a ribbon in that
            // case.
            return null;
        }
    }
}
