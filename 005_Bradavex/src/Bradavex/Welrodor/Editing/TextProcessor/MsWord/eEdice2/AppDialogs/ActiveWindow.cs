using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.AppDialogs
{
    /// <summary>
    /// Hlavní okno hostitelského procesu (Wordu, v němž doplněk běží) jako vlastník nemodálních
    /// formulářů WinForms, aby zůstávaly nad dokumentem.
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
