/*
 * Sets up a dialog whose header text and list check states depend on the Restore flag: in restore
 * mode every listed Word setting starts unchecked, otherwise every one starts checked. Both
 * buttons only close the form.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Properties;

#endregion

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Forms
{
    public partial class ChangeSettingsForm : Form
    {
        /// <summary>
        /// Read only by SetDefault, so changing it after construction does not refresh the labels
        /// or check states.
        /// </summary>
        public bool Restore { get; set; }

        /// <summary>
        /// Chains to the parameterless constructor, which already runs SetDefault with Restore
        /// false; SetDefault runs again here after Restore is set, so this second pass decides the
        /// final texts and checks.
        /// </summary>
        public ChangeSettingsForm(bool restore): this()
        {
            Restore = restore;
            this.SetDefault();
        }

        public ChangeSettingsForm()
        {
            InitializeComponent();
            this.SetDefault();
        }

        private void SetDefault()
        {
            if (this.Restore)
            {
                this.RestoreSettingsLabel.Text = "Obnovit původní nastavení Wordu";
                this.WarningLabel.Text = "Změny nastavení Wordu se projeví okamžitě a budou platné pro všechny otevřené dokumenty.";
                WinFormsTools.SetAllItemsInListBox(this.SettingsListBox, false);
            }
            else
            {
                this.RestoreSettingsLabel.Text = "Upravit nastavení Wordu pro potřeby elektronických edic";
                this.WarningLabel.Text = "Změny nastavení Wordu se projeví okamžitě a budou platné pro všechny otevřené dokumenty.";
                WinFormsTools.SetAllItemsInListBox(this.SettingsListBox, true);                
            }           
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void ApplySettingsButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
