/*
 * Base for ribbon commands that holds the template ribbon and a template checker.
 * CheckIfTemplateIseEdice asks the checker whether the active document of the ribbon's Word
 * application uses the "eEdice.dotx" template.
 */
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Template;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon.Commands
{
    public abstract partial class RibbonCommandBase
    {
        protected readonly TemplateRibbon TemplateRibbon;

        private readonly ITemplateChecker m_templateChecker;

        public RibbonCommandBase(TemplateRibbon templateRibbon, ITemplateChecker templateChecker)
        {
            TemplateRibbon = templateRibbon;
            m_templateChecker = templateChecker;
        }

        protected bool CheckIfTemplateIseEdice()
        {
            if (m_templateChecker.HasTemplate(TemplateRibbon.WordApplication.ActiveDocument, "eEdice.dotx"))
            {
                return true;
            }

            return false;
        }
    }
}
