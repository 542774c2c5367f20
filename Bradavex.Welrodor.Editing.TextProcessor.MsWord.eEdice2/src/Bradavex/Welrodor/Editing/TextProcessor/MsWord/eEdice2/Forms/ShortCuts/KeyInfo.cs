/*
 * Immutable record that links one physical key across three APIs: the Windows Forms Keys value,
 * the Word WdKey used in key bindings and the WPF Key. It also carries the label shown for that
 * key on a Czech keyboard.
 */
using System.Windows.Input;
using Microsoft.Office.Interop.Word;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Forms.ShortCuts
{
    public class KeyInfo
    {
        public KeyInfo(System.Windows.Forms.Keys keys, WdKey wdKey, string czechKeyboardLabel, Key key)
        {
            m_keys = keys;
            m_wdKey = wdKey;
            m_czechKeyboardLabel = czechKeyboardLabel;
            m_key = key;
        }

        private readonly Key m_key;
        public Key Key => m_key;

        private readonly System.Windows.Forms.Keys m_keys;
        public System.Windows.Forms.Keys Keys => m_keys;

        private readonly WdKey m_wdKey;
        public WdKey WdKey => m_wdKey;
        
        private readonly string m_czechKeyboardLabel;

        public string CzechKeyboardLabel => m_czechKeyboardLabel;
    }
}
