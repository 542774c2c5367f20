/*
 * Shows the text as a modal Windows Forms message box owned by the given window, with a single OK
 * button and an error icon.
 */
using System.Windows.Forms;

namespace Bradavex.Welrodor.MsWord.AddIn.Korektury.Service.Implementation
{
    public class DialogService : IDialogService
    {
        public DialogResult ShowDialog(IWin32Window owner, string text, string caption)
        {
            return MessageBox.Show(owner, text, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
