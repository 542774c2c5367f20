/*
 * Sets every item of a WinForms CheckedListBox, by index, to one given checked or unchecked state.
 */
using System.Windows.Forms;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2
{
    public static class WinFormsTools
    {
        public static void SetAllItemsInListBox(CheckedListBox listbox, bool value)
        {
            for (var i = 0; i < listbox.Items.Count; i++) {
                listbox.SetItemChecked(i, value);
            }
        }
    }
}
