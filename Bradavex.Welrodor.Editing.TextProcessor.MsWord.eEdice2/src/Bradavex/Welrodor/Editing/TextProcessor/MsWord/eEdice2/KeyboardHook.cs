using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Forms.ShortCuts;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon.Commands;
using NLog;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2
{
    /// <summary>
    /// Keyboard hook on Word's thread (Windows API): passes a key press with modifiers to the
    /// shortcut dispatcher; a press that ran a command is not passed on to Word.
    /// </summary>
    public sealed class KeyboardHook : IDisposable
    {
        private const int WH_KEYBOARD = 2;
        private const int HC_ACTION = 0;
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        private readonly Func<CommandBradavexShortCutDispatcher> m_dispatcher;
        // Held here so that the collector does not free the delegate that Windows calls.
        private readonly HookProc m_hookProc;
        private IntPtr m_hook;

        public KeyboardHook(Func<CommandBradavexShortCutDispatcher> dispatcher)
        {
            m_dispatcher = dispatcher;
            m_hookProc = OnKey;
            m_hook = SetWindowsHookEx(WH_KEYBOARD, m_hookProc, IntPtr.Zero, GetCurrentThreadId());
        }

        public void Dispose()
        {
            if (m_hook != IntPtr.Zero)
            {
                UnhookWindowsHookEx(m_hook);
                m_hook = IntPtr.Zero;
            }
        }

        private IntPtr OnKey(int code, IntPtr wParam, IntPtr lParam)
        {
            // Bit 31 of lParam is set while the key is released.
            if (code == HC_ACTION && (lParam.ToInt64() & 0x80000000) == 0)
            {
                ControlKey controlKey = 0;
                if ((Control.ModifierKeys & Keys.Control) != 0) controlKey |= ControlKey.Control;
                if ((Control.ModifierKeys & Keys.Shift) != 0) controlKey |= ControlKey.Shift;
                if ((Control.ModifierKeys & Keys.Alt) != 0) controlKey |= ControlKey.Alt;
                try
                {
                    if (controlKey != 0 && m_dispatcher()?.ExecuteCommandByKey(controlKey, (Keys)wParam.ToInt32()) == true)
                        return (IntPtr)1;
                }
                catch (Exception e)
                {
                    // An exception must not reach Word's message loop through the hook.
                    Logger.Error(e);
                }
            }
            return CallNextHookEx(m_hook, code, wParam, lParam);
        }

        private delegate IntPtr HookProc(int code, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll")]
        private static extern IntPtr SetWindowsHookEx(int idHook, HookProc lpfn, IntPtr hMod, uint dwThreadId);

        [DllImport("user32.dll")]
        private static extern bool UnhookWindowsHookEx(IntPtr hhk);

        [DllImport("user32.dll")]
        private static extern IntPtr CallNextHookEx(IntPtr hhk, int nCode, IntPtr wParam, IntPtr lParam);

        [DllImport("kernel32.dll")]
        private static extern uint GetCurrentThreadId();
    }
}
