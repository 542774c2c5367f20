/*
 * Shows a Windows Forms message box with a single OK button, whose icon follows the DialogType and
 * whose text is either the format string itself or that string filled in with the parameters.
 */
using System.Windows.Forms;
using System;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.Helpers
{
    public class Dialogs
    {
        public static void ShowMessage(string formatId, object[] formatParameters, string captionId, DialogType type)
        {
            // Only OK is ever offered, and the Information default is replaced in every case that
            // does not throw.
            MessageBoxButtons button = MessageBoxButtons.OK;
            MessageBoxIcon icon = MessageBoxIcon.Information;

            switch (type)
            {
                case DialogType.Info:
                    icon = MessageBoxIcon.Asterisk;
                    break;
                case DialogType.Warning:
                    icon = MessageBoxIcon.Exclamation;
                    break;
                case DialogType.Error:
                    icon = MessageBoxIcon.Hand;
                    break;
                // Any DialogType other than Info, Warning or Error throws before anything is shown.
                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }

            // With parameters, a placeholder that has no matching parameter, such as {1} with one
            // parameter, makes string.Format throw a FormatException.
            MessageBox.Show(formatParameters == null ? formatId : string.Format(formatId, formatParameters), captionId, button, icon);
        }
    }
}
