namespace Bradavex.Welrodor.MsWord.AddIn.Korektury.UserControl
{
    /// <summary>
    /// The licence text of the program, shown from About.
    /// </summary>
    public partial class Licence : System.Windows.Controls.UserControl
    {
        public Licence()
        {
            InitializeComponent();
        }
    }
}
