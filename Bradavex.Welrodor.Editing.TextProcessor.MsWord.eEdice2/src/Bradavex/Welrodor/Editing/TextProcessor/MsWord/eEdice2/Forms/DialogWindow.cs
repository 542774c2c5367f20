using System.Windows;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Forms
{
    /// <summary>
    /// Dialog window that, besides the ShowDialog result, carries a typed result set by the
    /// window's content before it closes.
    /// </summary>
    public class DialogWindow<T> : Window
    {
        public new T DialogResult { get; set; }
    }
}
