/*
 * Code-behind for a WPF user control whose content comes entirely from its XAML; it only
 * initializes components.
 */
using System.Windows.Controls;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Forms
{
    /// <summary>
    /// Interaction logic for UpdateNotification.xaml
    /// </summary>
    public partial class UpdateNotification : UserControl
    {
        public UpdateNotification()
        {
            InitializeComponent();
        }
    }
}
