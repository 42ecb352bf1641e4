namespace ManageabilityControls
{
    partial class AboutForm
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
            this.productNameLabel = new System.Windows.Forms.Label();
            this.productSubNameLabel = new System.Windows.Forms.Label();
            this.versionLabel = new System.Windows.Forms.Label();
            this.newsLinkLabel = new System.Windows.Forms.LinkLabel();
            this.downloadsLinkLabel = new System.Windows.Forms.LinkLabel();
            this.forumsLinkLabel = new System.Windows.Forms.LinkLabel();
            this.okButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // productNameLabel
            // 
            this.productNameLabel.AutoSize = true;
            this.productNameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.productNameLabel.Location = new System.Drawing.Point(12, 12);
            this.productNameLabel.Name = "productNameLabel";
            this.productNameLabel.Size = new System.Drawing.Size(115, 20);
            this.productNameLabel.TabIndex = 0;
            this.productNameLabel.Text = "Product Name";
            // 
            // productSubNameLabel
            // 
            this.productSubNameLabel.AutoSize = true;
            this.productSubNameLabel.Location = new System.Drawing.Point(14, 38);
            this.productSubNameLabel.Name = "productSubNameLabel";
            this.productSubNameLabel.Size = new System.Drawing.Size(94, 13);
            this.productSubNameLabel.TabIndex = 1;
            this.productSubNameLabel.Text = "Product Sub Name";
            // 
            // versionLabel
            // 
            this.versionLabel.AutoSize = true;
            this.versionLabel.Location = new System.Drawing.Point(14, 60);
            this.versionLabel.Name = "versionLabel";
            this.versionLabel.Size = new System.Drawing.Size(66, 13);
            this.versionLabel.TabIndex = 2;
            this.versionLabel.Text = "Version 0.00";
            // 
            // newsLinkLabel
            // 
            this.newsLinkLabel.AutoSize = true;
            this.newsLinkLabel.Location = new System.Drawing.Point(14, 88);
            this.newsLinkLabel.Name = "newsLinkLabel";
            this.newsLinkLabel.Size = new System.Drawing.Size(34, 13);
            this.newsLinkLabel.TabIndex = 3;
            this.newsLinkLabel.TabStop = true;
            this.newsLinkLabel.Text = "News";
            this.newsLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.newsLinkLabel_LinkClicked);
            // 
            // downloadsLinkLabel
            // 
            this.downloadsLinkLabel.AutoSize = true;
            this.downloadsLinkLabel.Location = new System.Drawing.Point(14, 106);
            this.downloadsLinkLabel.Name = "downloadsLinkLabel";
            this.downloadsLinkLabel.Size = new System.Drawing.Size(60, 13);
            this.downloadsLinkLabel.TabIndex = 4;
            this.downloadsLinkLabel.TabStop = true;
            this.downloadsLinkLabel.Text = "Downloads";
            this.downloadsLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.downloadsLinkLabel_LinkClicked);
            // 
            // forumsLinkLabel
            // 
            this.forumsLinkLabel.AutoSize = true;
            this.forumsLinkLabel.Location = new System.Drawing.Point(14, 124);
            this.forumsLinkLabel.Name = "forumsLinkLabel";
            this.forumsLinkLabel.Size = new System.Drawing.Size(41, 13);
            this.forumsLinkLabel.TabIndex = 5;
            this.forumsLinkLabel.TabStop = true;
            this.forumsLinkLabel.Text = "Forums";
            this.forumsLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.forumsLinkLabel_LinkClicked);
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(237, 119);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 6;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // AboutForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.okButton;
            this.ClientSize = new System.Drawing.Size(324, 154);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.forumsLinkLabel);
            this.Controls.Add(this.downloadsLinkLabel);
            this.Controls.Add(this.newsLinkLabel);
            this.Controls.Add(this.versionLabel);
            this.Controls.Add(this.productSubNameLabel);
            this.Controls.Add(this.productNameLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "About";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label productNameLabel;
        private System.Windows.Forms.Label productSubNameLabel;
        private System.Windows.Forms.Label versionLabel;
        private System.Windows.Forms.LinkLabel newsLinkLabel;
        private System.Windows.Forms.LinkLabel downloadsLinkLabel;
        private System.Windows.Forms.LinkLabel forumsLinkLabel;
        private System.Windows.Forms.Button okButton;
    }
}
