using System.Windows;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Forms
{
    /// <summary>
    /// Okno dialogu, které kromě výsledku ShowDialog nese typovaný výsledek, nastavený obsahem
    /// okna před jeho zavřením.
    /// </summary>
    public class DialogWindow<T> : Window
    {
        public new T DialogResult { get; set; }
    }
}
