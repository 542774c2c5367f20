using System.Windows.Forms;

namespace Bradavex.Welrodor.MsWord.AddIn.Korektury.Service
{
    public interface IDialogService
    {
        /// <summary>
        /// Shows an error message owned by the given window.
        /// </summary>
        DialogResult ShowDialog(IWin32Window owner, string text, string caption);
    }
}
