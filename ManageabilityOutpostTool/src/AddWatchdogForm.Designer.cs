namespace ManageabilityOutpostTool
{
    partial class AddWatchdogForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.nameLabel = new System.Windows.Forms.Label();
            this.nameTextBox = new System.Windows.Forms.TextBox();
            this.agentIdLabel = new System.Windows.Forms.Label();
            this.agentIdTextBox = new System.Windows.Forms.TextBox();
            this.processCheckBox = new System.Windows.Forms.CheckBox();
            this.processTextBox = new System.Windows.Forms.TextBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // nameLabel
            // 
            this.nameLabel.AutoSize = true;
            this.nameLabel.Location = new System.Drawing.Point(12, 15);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new System.Drawing.Size(35, 13);
            this.nameLabel.TabIndex = 0;
            this.nameLabel.Text = "Name";
            // 
            // nameTextBox
            // 
            this.nameTextBox.Location = new System.Drawing.Point(110, 12);
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.Size = new System.Drawing.Size(250, 20);
            this.nameTextBox.TabIndex = 1;
            // 
            // agentIdLabel
            // 
            this.agentIdLabel.AutoSize = true;
            this.agentIdLabel.Location = new System.Drawing.Point(12, 41);
            this.agentIdLabel.Name = "agentIdLabel";
            this.agentIdLabel.Size = new System.Drawing.Size(52, 13);
            this.agentIdLabel.TabIndex = 2;
            this.agentIdLabel.Text = "Agent ID";
            // 
            // agentIdTextBox
            // 
            this.agentIdTextBox.Location = new System.Drawing.Point(110, 38);
            this.agentIdTextBox.Name = "agentIdTextBox";
            this.agentIdTextBox.Size = new System.Drawing.Size(250, 20);
            this.agentIdTextBox.TabIndex = 3;
            // 
            // processCheckBox
            // 
            this.processCheckBox.AutoSize = true;
            this.processCheckBox.Location = new System.Drawing.Point(12, 66);
            this.processCheckBox.Name = "processCheckBox";
            this.processCheckBox.Size = new System.Drawing.Size(92, 17);
            this.processCheckBox.TabIndex = 4;
            this.processCheckBox.Text = "While process";
            this.processCheckBox.UseVisualStyleBackColor = true;
            this.processCheckBox.CheckedChanged += new System.EventHandler(this.processCheckBox_CheckedChanged);
            // 
            // processTextBox
            // 
            this.processTextBox.Enabled = false;
            this.processTextBox.Location = new System.Drawing.Point(110, 64);
            this.processTextBox.Name = "processTextBox";
            this.processTextBox.Size = new System.Drawing.Size(250, 20);
            this.processTextBox.TabIndex = 5;
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(204, 98);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 6;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(285, 98);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 7;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // AddWatchdogForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(372, 133);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.processTextBox);
            this.Controls.Add(this.processCheckBox);
            this.Controls.Add(this.agentIdTextBox);
            this.Controls.Add(this.agentIdLabel);
            this.Controls.Add(this.nameTextBox);
            this.Controls.Add(this.nameLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddWatchdogForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add Watchdog";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label nameLabel;
        private System.Windows.Forms.TextBox nameTextBox;
        private System.Windows.Forms.Label agentIdLabel;
        private System.Windows.Forms.TextBox agentIdTextBox;
        private System.Windows.Forms.CheckBox processCheckBox;
        private System.Windows.Forms.TextBox processTextBox;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
    }
}
