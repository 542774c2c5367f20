using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.NewManagers;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon.Commands;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon
{
    public partial class TemplateRibbon
    {
        /// <summary>
        /// Vstup klávesových zkratek pro klávesnicový hook doplňku; před AttachApplication null.
        /// </summary>
        internal CommandBradavexShortCutDispatcher ShortCutDispatcher => (m_shortcutManager as ShortcutManager)?.ShortCutDispatcher;
    }
}
