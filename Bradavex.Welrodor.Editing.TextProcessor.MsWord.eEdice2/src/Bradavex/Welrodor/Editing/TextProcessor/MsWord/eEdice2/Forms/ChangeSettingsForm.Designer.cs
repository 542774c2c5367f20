namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Forms
{
    partial class ChangeSettingsForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.CheckedListBox SettingsListBox;
        private System.Windows.Forms.Button ApplySettingsButton;
        private new System.Windows.Forms.Button CancelButton;
        private System.Windows.Forms.GroupBox WarningGroupBox;
        private System.Windows.Forms.Label WarningLabel;
        private System.Windows.Forms.Label RestoreSettingsLabel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.SettingsListBox = new System.Windows.Forms.CheckedListBox();
            this.ApplySettingsButton = new System.Windows.Forms.Button();
            this.CancelButton = new System.Windows.Forms.Button();
            this.WarningGroupBox = new System.Windows.Forms.GroupBox();
            this.WarningLabel = new System.Windows.Forms.Label();
            this.RestoreSettingsLabel = new System.Windows.Forms.Label();
            this.WarningGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // SettingsListBox
            // 
            this.SettingsListBox.FormattingEnabled = true;
            this.SettingsListBox.Items.AddRange(new object[] {
            "zakázat pevné mezery po jednopísmenných slovech",
            "zakázat automatické opravy",
            "zakázat automatické číslování odstavců",
            "zakázat automatické odrážky",
            "zakázat nastavení odsazení klávesami Tab a Backspace",
            "povolit nahrazování kulatých uvozovek",
            "nastavit klávesovou zkratku Ctrl+F por klasický dialog hledání"});
            this.SettingsListBox.Location = new System.Drawing.Point(12, 38);
            this.SettingsListBox.Margin = new System.Windows.Forms.Padding(4);
            this.SettingsListBox.Name = "SettingsListBox";
            this.SettingsListBox.Size = new System.Drawing.Size(615, 157);
            this.SettingsListBox.TabIndex = 0;
            // 
            // ApplySettingsButton
            // 
            this.ApplySettingsButton.Location = new System.Drawing.Point(553, 240);
            this.ApplySettingsButton.Name = "ApplySettingsButton";
            this.ApplySettingsButton.Size = new System.Drawing.Size(75, 26);
            this.ApplySettingsButton.TabIndex = 1;
            this.ApplySettingsButton.Text = "OK";
            this.ApplySettingsButton.UseVisualStyleBackColor = true;
            this.ApplySettingsButton.Click += new System.EventHandler(this.ApplySettingsButton_Click);
            // 
            // CancelButton
            // 
            this.CancelButton.Location = new System.Drawing.Point(553, 272);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new System.Drawing.Size(75, 26);
            this.CancelButton.TabIndex = 2;
            this.CancelButton.Text = "Storno";
            this.CancelButton.UseVisualStyleBackColor = true;
            this.CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // WarningGroupBox
            // 
            this.WarningGroupBox.Controls.Add(this.WarningLabel);
            this.WarningGroupBox.Location = new System.Drawing.Point(13, 202);
            this.WarningGroupBox.Name = "WarningGroupBox";
            this.WarningGroupBox.Size = new System.Drawing.Size(534, 94);
            this.WarningGroupBox.TabIndex = 3;
            this.WarningGroupBox.TabStop = false;
            this.WarningGroupBox.Text = "Upozornění";
            // 
            // WarningLabel
            // 
            this.WarningLabel.Location = new System.Drawing.Point(7, 22);
            this.WarningLabel.Name = "WarningLabel";
            this.WarningLabel.Size = new System.Drawing.Size(521, 69);
            this.WarningLabel.TabIndex = 0;
            this.WarningLabel.Text = "Změny nastavení Wordu se projeví okamžitě a budou platné pro všechny otevřené dokumenty.";
            // 
            // RestoreSettingsLabel
            // 
            this.RestoreSettingsLabel.AutoSize = true;
            this.RestoreSettingsLabel.Location = new System.Drawing.Point(13, 9);
            this.RestoreSettingsLabel.Name = "RestoreSettingsLabel";
            this.RestoreSettingsLabel.Size = new System.Drawing.Size(166, 16);
            this.RestoreSettingsLabel.TabIndex = 4;
            this.RestoreSettingsLabel.Text = "Obnovit původní nastavení";
            // 
            // ChangeSettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 308);
            this.Controls.Add(this.RestoreSettingsLabel);
            this.Controls.Add(this.WarningGroupBox);
            this.Controls.Add(this.CancelButton);
            this.Controls.Add(this.ApplySettingsButton);
            this.Controls.Add(this.SettingsListBox);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "ChangeSettingsForm";
            this.Text = "Upravit nastavení";
            this.WarningGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
