using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace Bradavex.Welrodor.MsWord.AddIn.Korektury.UserControl.Util
{
    /// <summary>
    /// A native window handle usable as the owner of a dialog.
    /// </summary>
    public class WindowHandle : IWin32Window
    {
        public WindowHandle(IntPtr handle)
        {
            Handle = handle;
        }

        public IntPtr Handle { get; }

        /// <summary>
        /// The main window of this process: Word's window when the add-in runs in Word.
        /// </summary>
        public static WindowHandle CurrentProcessMainWindowHandle
        {
            get
            {
                using (var process = Process.GetCurrentProcess())
                    return new WindowHandle(process.MainWindowHandle);
            }
        }
    }
}
