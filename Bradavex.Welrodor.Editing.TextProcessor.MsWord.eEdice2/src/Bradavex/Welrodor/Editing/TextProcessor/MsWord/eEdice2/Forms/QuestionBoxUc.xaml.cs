using System.Windows;
using System.Windows.Documents;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Forms
{
    /// <summary>
    /// A question to confirm: confirming sets the host window's DialogResult to true, cancelling
    /// to false.
    /// </summary>
    public partial class QuestionBoxUc
    {
        /// <param name="name">Name of the item the question is about; shown only in the message.</param>
        public QuestionBoxUc(string title, string name, string header, Run message, string confirmText)
        {
            UcName = title;

            InitializeComponent();

            Header.Content = header;
            Message.Inlines.Add(message);
            ConfirmButton.Content = confirmText;
        }

        /// <summary>
        /// Title of the question window.
        /// </summary>
        public string UcName { get; }

        private void ConfirmButton_OnClick(object sender, RoutedEventArgs e)
        {
            CloseParentWindow(true);
        }

        private void CancelButton_OnClick(object sender, RoutedEventArgs e)
        {
            CloseParentWindow(false);
        }

        private void CloseParentWindow(bool confirmed)
        {
            Window window = Window.GetWindow(this);
            if (window != null)
            {
                window.DialogResult = confirmed;
            }
        }
    }
}
