/*
 * Runs TemplateRibbon.SelectCurrentStyle when CheckIfTemplateIseEdice succeeds and returns the
 * ribbon; a failed check returns null and selects nothing.
 */
using System.Windows;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Template;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon.Commands.RibbonCommand.Selection {
    [CommandInfo("Výběr", "Vybrat text stejným stylem", "\nVybere text se stejným stylem.")]
    public class InsertLongS : RibbonCommandBase, ICommandBradavex {

        public InsertLongS(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker) { }

        public TemplateRibbon Execute() {
            if (CheckIfTemplateIseEdice()) {
                // The work is a selection by style, as the CommandInfo caption says; nothing is
                // inserted here.
                TemplateRibbon.SelectCurrentStyle();
                return TemplateRibbon;
            }
            return null;
        }
    }
}
