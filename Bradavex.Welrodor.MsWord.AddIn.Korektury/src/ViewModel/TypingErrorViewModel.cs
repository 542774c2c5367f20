namespace Bradavex.Welrodor.MsWord.AddIn.Korektury.ViewModel
{
    /// <summary>
    /// The options of the typing-error check, bound to the controls of the Překlepy tab.
    /// </summary>
    public class TypingErrorViewModel : ViewModelBase
    {
        private bool m_caseSensitive;
        private bool m_includeFootnotes;
        private bool m_resetSpellingChecked;

        public bool CaseSensitive
        {
            get => m_caseSensitive;
            set => Set(ref m_caseSensitive, value);
        }

        public bool IncludeFootnotes
        {
            get => m_includeFootnotes;
            set => Set(ref m_includeFootnotes, value);
        }

        public bool ResetSpellingChecked
        {
            get => m_resetSpellingChecked;
            set => Set(ref m_resetSpellingChecked, value);
        }
    }
}
