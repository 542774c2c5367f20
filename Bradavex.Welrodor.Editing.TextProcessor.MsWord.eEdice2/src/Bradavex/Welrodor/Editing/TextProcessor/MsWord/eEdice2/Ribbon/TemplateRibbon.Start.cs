using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.NewManagers;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon.Commands;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon
{
    public partial class TemplateRibbon
    {
        /// <summary>
        /// Shortcut input for the add-in's keyboard hook; null before AttachApplication.
        /// </summary>
        internal CommandBradavexShortCutDispatcher ShortCutDispatcher => (m_shortcutManager as ShortcutManager)?.ShortCutDispatcher;
    }
}
