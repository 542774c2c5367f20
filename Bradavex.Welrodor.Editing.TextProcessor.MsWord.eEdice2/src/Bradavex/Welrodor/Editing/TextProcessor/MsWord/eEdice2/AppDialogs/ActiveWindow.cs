using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.AppDialogs
{
    /// <summary>
    /// The host process's main window (the Word the add-in runs in) as the owner of modeless
    /// WinForms forms, so they stay above the document.
    /// </summary>
    public static class ActiveWindow
    {
        public static IWin32Window Active => new HostWindow(Process.GetCurrentProcess().MainWindowHandle);

        private sealed class HostWindow : IWin32Window
        {
            public HostWindow(IntPtr handle)
            {
                Handle = handle;
            }

            public IntPtr Handle { get; }
        }
    }
}
