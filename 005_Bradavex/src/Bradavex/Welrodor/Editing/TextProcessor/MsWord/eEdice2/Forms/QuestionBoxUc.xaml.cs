using System.Windows;
using System.Windows.Documents;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Forms
{
    /// <summary>
    /// Otázka s potvrzením: potvrzení nastaví DialogResult hostitelského okna na true, zrušení na
    /// false.
    /// </summary>
    public partial class QuestionBoxUc
    {
        /// <param name="name">Název položky, které se otázka týká; okno ho ukazuje jen ve zprávě.</param>
        public QuestionBoxUc(string title, string name, string header, Run message, string confirmText)
        {
            UcName = title;

            InitializeComponent();

            Header.Content = header;
            Message.Inlines.Add(message);
            ConfirmButton.Content = confirmText;
        }

        /// <summary>
        /// Titulek okna s otázkou.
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
