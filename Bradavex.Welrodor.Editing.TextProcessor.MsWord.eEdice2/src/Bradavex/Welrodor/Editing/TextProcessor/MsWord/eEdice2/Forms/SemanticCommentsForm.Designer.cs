namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Forms
{
    partial class SemanticCommentsForm
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.CheckedListBox commentsCheckList;
        private System.Windows.Forms.Button CancelButton;
        private System.Windows.Forms.Button SaveButton;
        private System.Windows.Forms.Button ChooseAll;
        private System.Windows.Forms.Button ChooseNothing;
        private System.Windows.Forms.Label noSemanticCommentsLabel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.commentsCheckList = new System.Windows.Forms.CheckedListBox();
            this.CancelButton = new System.Windows.Forms.Button();
            this.SaveButton = new System.Windows.Forms.Button();
            this.ChooseAll = new System.Windows.Forms.Button();
            this.ChooseNothing = new System.Windows.Forms.Button();
            this.noSemanticCommentsLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // commentsCheckList
            // 
            this.commentsCheckList.CheckOnClick = true;
            this.commentsCheckList.FormattingEnabled = true;
            this.commentsCheckList.Location = new System.Drawing.Point(12, 12);
            this.commentsCheckList.Name = "commentsCheckList";
            this.commentsCheckList.Size = new System.Drawing.Size(539, 199);
            this.commentsCheckList.TabIndex = 0;
            this.commentsCheckList.SelectedIndexChanged += new System.EventHandler(this.commentsCheckList_SelectedIndexChanged);
            // 
            // CancelButton
            // 
            this.CancelButton.Location = new System.Drawing.Point(476, 226);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new System.Drawing.Size(75, 23);
            this.CancelButton.TabIndex = 1;
            this.CancelButton.Text = "Zrušit";
            this.CancelButton.UseVisualStyleBackColor = true;
            this.CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // SaveButton
            // 
            this.SaveButton.Location = new System.Drawing.Point(395, 226);
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.Size = new System.Drawing.Size(75, 23);
            this.SaveButton.TabIndex = 2;
            this.SaveButton.Text = "Uložit";
            this.SaveButton.UseVisualStyleBackColor = true;
            this.SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
            // 
            // ChooseAll
            // 
            this.ChooseAll.Location = new System.Drawing.Point(13, 226);
            this.ChooseAll.Name = "ChooseAll";
            this.ChooseAll.Size = new System.Drawing.Size(95, 23);
            this.ChooseAll.TabIndex = 3;
            this.ChooseAll.Text = "Zaškrtnout vše";
            this.ChooseAll.UseVisualStyleBackColor = true;
            this.ChooseAll.Click += new System.EventHandler(this.ChooseAll_Click);
            // 
            // ChooseNothing
            // 
            this.ChooseNothing.Location = new System.Drawing.Point(115, 226);
            this.ChooseNothing.Name = "ChooseNothing";
            this.ChooseNothing.Size = new System.Drawing.Size(95, 23);
            this.ChooseNothing.TabIndex = 4;
            this.ChooseNothing.Text = "Odškrtnout vše";
            this.ChooseNothing.UseVisualStyleBackColor = true;
            this.ChooseNothing.Click += new System.EventHandler(this.ChooseNothing_Click);
            // 
            // noSemanticCommentsLabel
            // 
            this.noSemanticCommentsLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.noSemanticCommentsLabel.Location = new System.Drawing.Point(0, 0);
            this.noSemanticCommentsLabel.Name = "noSemanticCommentsLabel";
            this.noSemanticCommentsLabel.Size = new System.Drawing.Size(563, 261);
            this.noSemanticCommentsLabel.TabIndex = 5;
            this.noSemanticCommentsLabel.Text = "V dokumentu nejsou žádné sémantické komentáře.";
            this.noSemanticCommentsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // SemanticCommentsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(563, 261);
            this.Controls.Add(this.noSemanticCommentsLabel);
            this.Controls.Add(this.ChooseNothing);
            this.Controls.Add(this.ChooseAll);
            this.Controls.Add(this.SaveButton);
            this.Controls.Add(this.CancelButton);
            this.Controls.Add(this.commentsCheckList);
            this.Name = "SemanticCommentsForm";
            this.Text = "SemanticCommentsForm";
            this.Load += new System.EventHandler(this.SemanticCommentsForm_Load);
            this.ResumeLayout(false);
        }
    }
}
