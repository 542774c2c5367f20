/*
 * Holds a fixed table of keys and finds entries by any of four values: the WinForms Keys value,
 * Word's WdKey code, the Czech keyboard label, and the WPF Key. The private constructor fills the
 * table, so instances come only from Factory.Create, and each call builds its own list. Order
 * matters: KeyList returns labels in insertion order, and FindByIndex reads the same list, so
 * position n in KeyList's result and FindByIndex(n) refer to the same entry. The value lookups use
 * SingleOrDefault, so no match gives null and two entries sharing a value would make the lookup
 * throw.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Keys = System.Windows.Forms.Keys;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Forms.ShortCuts
{
    public class KeyMap : IKeyMap
    {
        /// <summary>
        /// Filled once by Init with 40 entries: letters at 0–25, keypad digits at 26–35, and four
        /// other keys at 36–39.
        /// </summary>
        private IList<KeyInfo> m_keys;

        private KeyMap()
        {
            Init();
        }

        /// <summary>
        /// Builds a new list of labels on each call. For example, index 0 is "A", 26 is "Num0" and
        /// 37 is "Mezera".
        /// </summary>
        public IList<string> KeyList()
        {
            return m_keys.Select(s => s.CzechKeyboardLabel).ToList();
        }

        public KeyInfo FindByIndex(int index)
        {
            // Any negative index, such as -1, gives null. An index of 40 or more is not checked
            // and makes the list indexer throw ArgumentOutOfRangeException.
            if (index < 0)
            {
                return null;
            }

            return m_keys[index];
        }

        public KeyInfo FindByKey(System.Windows.Input.Key key)
        {
            // Key is an enum, so Equals compares values exactly like ==. A key with no entry, such
            // as Key.D1, gives null.
            return m_keys.SingleOrDefault(ki => ki.Key.Equals(key));
        }

        public KeyInfo FindByKeys(Keys keys)
        {
            // The comparison is exact on the whole flags value: Keys.A finds the entry at index 0,
            // but Keys.Control | Keys.A finds nothing and returns null.
            return m_keys.SingleOrDefault(ki => ki.Keys == keys);
        }

        public KeyInfo FindByWdKey(Microsoft.Office.Interop.Word.WdKey wdKey)
        {
            return m_keys.SingleOrDefault(ki => ki.WdKey == wdKey);
        }

        public KeyInfo FindByCzechKeyboardLabel(string czechKeyboardLabel)
        {
            // The match ignores case because both sides are lowered with the invariant culture, so
            // "mezera" finds the Space entry. A null argument throws NullReferenceException
            // instead of returning null.
            return m_keys.SingleOrDefault(ki => ki.CzechKeyboardLabel.ToLowerInvariant().Equals(czechKeyboardLabel.ToLowerInvariant()));
        }

        private void Init()
        {
            m_keys = new List<KeyInfo>();

            // Each letter's label is the letter itself, so FindByCzechKeyboardLabel("a") returns
            // this entry.
            m_keys.Add(new KeyInfo(Keys.A, Microsoft.Office.Interop.Word.WdKey.wdKeyA, "A", System.Windows.Input.Key.A));
            m_keys.Add(new KeyInfo(Keys.B, Microsoft.Office.Interop.Word.WdKey.wdKeyB, "B", System.Windows.Input.Key.B));
            m_keys.Add(new KeyInfo(Keys.C, Microsoft.Office.Interop.Word.WdKey.wdKeyC, "C", System.Windows.Input.Key.C));
            m_keys.Add(new KeyInfo(Keys.D, Microsoft.Office.Interop.Word.WdKey.wdKeyD, "D", System.Windows.Input.Key.D));
            m_keys.Add(new KeyInfo(Keys.E, Microsoft.Office.Interop.Word.WdKey.wdKeyE, "E", System.Windows.Input.Key.E));
            m_keys.Add(new KeyInfo(Keys.F, Microsoft.Office.Interop.Word.WdKey.wdKeyF, "F", System.Windows.Input.Key.F));
            m_keys.Add(new KeyInfo(Keys.G, Microsoft.Office.Interop.Word.WdKey.wdKeyG, "G", System.Windows.Input.Key.G));
            m_keys.Add(new KeyInfo(Keys.H, Microsoft.Office.Interop.Word.WdKey.wdKeyH, "H", System.Windows.Input.Key.H));
            m_keys.Add(new KeyInfo(Keys.I, Microsoft.Office.Interop.Word.WdKey.wdKeyI, "I", System.Windows.Input.Key.I));
            m_keys.Add(new KeyInfo(Keys.J, Microsoft.Office.Interop.Word.WdKey.wdKeyJ, "J", System.Windows.Input.Key.J));
            m_keys.Add(new KeyInfo(Keys.K, Microsoft.Office.Interop.Word.WdKey.wdKeyK, "K", System.Windows.Input.Key.K));
            m_keys.Add(new KeyInfo(Keys.L, Microsoft.Office.Interop.Word.WdKey.wdKeyL, "L", System.Windows.Input.Key.L));
            m_keys.Add(new KeyInfo(Keys.M, Microsoft.Office.Interop.Word.WdKey.wdKeyM, "M", System.Windows.Input.Key.M));
            m_keys.Add(new KeyInfo(Keys.N, Microsoft.Office.Interop.Word.WdKey.wdKeyN, "N", System.Windows.Input.Key.N));
            m_keys.Add(new KeyInfo(Keys.O, Microsoft.Office.Interop.Word.WdKey.wdKeyO, "O", System.Windows.Input.Key.O));
            m_keys.Add(new KeyInfo(Keys.P, Microsoft.Office.Interop.Word.WdKey.wdKeyP, "P", System.Windows.Input.Key.P));
            m_keys.Add(new KeyInfo(Keys.Q, Microsoft.Office.Interop.Word.WdKey.wdKeyQ, "Q", System.Windows.Input.Key.Q));
            m_keys.Add(new KeyInfo(Keys.R, Microsoft.Office.Interop.Word.WdKey.wdKeyR, "R", System.Windows.Input.Key.R));
            m_keys.Add(new KeyInfo(Keys.S, Microsoft.Office.Interop.Word.WdKey.wdKeyS, "S", System.Windows.Input.Key.S));
            m_keys.Add(new KeyInfo(Keys.T, Microsoft.Office.Interop.Word.WdKey.wdKeyT, "T", System.Windows.Input.Key.T));
            m_keys.Add(new KeyInfo(Keys.U, Microsoft.Office.Interop.Word.WdKey.wdKeyU, "U", System.Windows.Input.Key.U));
            m_keys.Add(new KeyInfo(Keys.V, Microsoft.Office.Interop.Word.WdKey.wdKeyV, "V", System.Windows.Input.Key.V));
            m_keys.Add(new KeyInfo(Keys.W, Microsoft.Office.Interop.Word.WdKey.wdKeyW, "W", System.Windows.Input.Key.W));
            m_keys.Add(new KeyInfo(Keys.X, Microsoft.Office.Interop.Word.WdKey.wdKeyX, "X", System.Windows.Input.Key.X));
            m_keys.Add(new KeyInfo(Keys.Y, Microsoft.Office.Interop.Word.WdKey.wdKeyY, "Y", System.Windows.Input.Key.Y));
            m_keys.Add(new KeyInfo(Keys.Z, Microsoft.Office.Interop.Word.WdKey.wdKeyZ, "Z", System.Windows.Input.Key.Z));

            // Keypad keys are paired with Word's keypad codes wdKeyNumeric0 to wdKeyNumeric9;
            // Keys.D0 to D9 have no entry, so FindByKeys returns null for them.
            m_keys.Add(new KeyInfo(Keys.NumPad0, Microsoft.Office.Interop.Word.WdKey.wdKeyNumeric0, "Num0", System.Windows.Input.Key.NumPad0));
            m_keys.Add(new KeyInfo(Keys.NumPad1, Microsoft.Office.Interop.Word.WdKey.wdKeyNumeric1, "Num1", System.Windows.Input.Key.NumPad1));
            m_keys.Add(new KeyInfo(Keys.NumPad2, Microsoft.Office.Interop.Word.WdKey.wdKeyNumeric2, "Num2", System.Windows.Input.Key.NumPad2));
            m_keys.Add(new KeyInfo(Keys.NumPad3, Microsoft.Office.Interop.Word.WdKey.wdKeyNumeric3, "Num3", System.Windows.Input.Key.NumPad3));
            m_keys.Add(new KeyInfo(Keys.NumPad4, Microsoft.Office.Interop.Word.WdKey.wdKeyNumeric4, "Num4", System.Windows.Input.Key.NumPad4));
            m_keys.Add(new KeyInfo(Keys.NumPad5, Microsoft.Office.Interop.Word.WdKey.wdKeyNumeric5, "Num5", System.Windows.Input.Key.NumPad5));
            m_keys.Add(new KeyInfo(Keys.NumPad6, Microsoft.Office.Interop.Word.WdKey.wdKeyNumeric6, "Num6", System.Windows.Input.Key.NumPad6));
            m_keys.Add(new KeyInfo(Keys.NumPad7, Microsoft.Office.Interop.Word.WdKey.wdKeyNumeric7, "Num7", System.Windows.Input.Key.NumPad7));
            m_keys.Add(new KeyInfo(Keys.NumPad8, Microsoft.Office.Interop.Word.WdKey.wdKeyNumeric8, "Num8", System.Windows.Input.Key.NumPad8));
            m_keys.Add(new KeyInfo(Keys.NumPad9, Microsoft.Office.Interop.Word.WdKey.wdKeyNumeric9, "Num9", System.Windows.Input.Key.NumPad9));

            // These four labels are the exact strings that label lookup and KeyList use. The
            // OemQuotes key, which is Oem7 in WPF, shows "§", and the OemSemicolon key, which is
            // Oem1 in WPF, shows "ů".
            m_keys.Add(new KeyInfo(Keys.OemQuotes, Microsoft.Office.Interop.Word.WdKey.wdKeySingleQuote, "§", System.Windows.Input.Key.Oem7));
            m_keys.Add(new KeyInfo(Keys.Space, Microsoft.Office.Interop.Word.WdKey.wdKeySpacebar, "Mezera", System.Windows.Input.Key.Space));
            m_keys.Add(new KeyInfo(Keys.OemSemicolon, Microsoft.Office.Interop.Word.WdKey.wdKeySemiColon, "ů", System.Windows.Input.Key.Oem1));
            m_keys.Add(new KeyInfo(Keys.OemMinus, Microsoft.Office.Interop.Word.WdKey.wdKeyHyphen, "-", System.Windows.Input.Key.OemMinus));
        }

        /// <summary>
        /// The only way to get an instance, since the constructor is private. Each Create call runs
        /// Init again, so instances share no list.
        /// </summary>
        public static class Factory
        {
            public static KeyMap Create()
            {
                return new KeyMap();
            }
        }
    }
}
