/*
 * Ribbon command that runs TemplateRibbon.InsertPagination_Callback when CheckIfTemplateIseEdice
 * passes, returning the ribbon, or null on failure.
 */
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Template;
namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon.Commands.RibbonCommand.Pagination {
    [CommandInfo("Paginace", "Vložit paginaci", "")]
    public sealed class InsertPaginationNumberCommand : RibbonCommandBase, ICommandBradavex {
        public InsertPaginationNumberCommand(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker) { }
        public TemplateRibbon Execute() {
            if (CheckIfTemplateIseEdice()) {
                // Calls the ribbon callback directly, with null in place of its control argument.
                TemplateRibbon.InsertPagination_Callback(null);
                return TemplateRibbon;
            }
            return null;
        }
    }
}
