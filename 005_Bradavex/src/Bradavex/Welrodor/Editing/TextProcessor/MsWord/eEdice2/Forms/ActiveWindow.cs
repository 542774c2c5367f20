using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Forms
{
    /// <summary>
    /// Word's main window as the owner of the add-in's modeless WinForms windows, so they stay in
    /// front of Word.
    /// </summary>
    public class ActiveWindow : IWin32Window
    {
        private ActiveWindow(IntPtr handle)
        {
            Handle = handle;
        }

        public IntPtr Handle { get; }

        public static ActiveWindow Active => new ActiveWindow(Process.GetCurrentProcess().MainWindowHandle);
    }
}
