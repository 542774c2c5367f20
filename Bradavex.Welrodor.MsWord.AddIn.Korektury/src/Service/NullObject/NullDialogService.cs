/*
 * An IDialogService that shows nothing: every call logs the caption and the text as a warning and
 * returns DialogResult.None.
 */
using System.Windows.Forms;
using NLog;

namespace Bradavex.Welrodor.MsWord.AddIn.Korektury.Service.NullObject
{
    public class NullDialogService : IDialogService
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        public DialogResult ShowDialog(IWin32Window owner, string text, string caption)
        {
            Logger.Warn($"{nameof(NullDialogService)}: dialog \"{caption}\" is not shown: {text}");
            return DialogResult.None;
        }
    }
}
