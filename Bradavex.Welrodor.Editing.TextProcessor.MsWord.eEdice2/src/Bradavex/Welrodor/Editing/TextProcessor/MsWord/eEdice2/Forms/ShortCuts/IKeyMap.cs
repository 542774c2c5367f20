/*
 * Finds a KeyInfo by index, Windows Forms Keys, WPF Key, Word WdKey or Czech keyboard label, and
 * lists keys as strings.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Input;
using Microsoft.Office.Interop.Word;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Forms.ShortCuts
{
    public interface IKeyMap
    {
        IList<string> KeyList();
        KeyInfo FindByIndex(int index);
        KeyInfo FindByKeys(Keys keys);
        KeyInfo FindByKey(Key key);
        KeyInfo FindByWdKey(WdKey wdKey);
        KeyInfo FindByCzechKeyboardLabel(string czechKeyboardLabel);
    }
}
