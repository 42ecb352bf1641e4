/*
 * Shows a static page whose title, subtitle, optional RTF body and image all come from Setup. The
 * update, cleanup and action members do nothing because nothing is read again. obj1 must hold at
 * least three strings, and obj2 must be an Image or null.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ManageabilityCommanderTool.Panels
{
    /// <summary>
    /// Information page of a folder or data node: obj1 is { title, subtitle, body } (the body made with
    /// MainForm.InfoTextStart/Add/End, or empty), obj2 the image.
    /// </summary>
    public class InformationPanel : UserControl, PanelInterface
    {
        private PictureBox infoPictureBox;
        private Label titleLabel;
        private Label subtitleLabel;
        private RichTextBox infoRichTextBox;

        public InformationPanel()
        {
            InitializeComponent();
        }

        public void Setup(MainForm parent, object obj1, object obj2)
        {
            string[] text = (string[])obj1;
            titleLabel.Text = text[0];
            subtitleLabel.Text = text[1];
            // An empty body clears the box instead of being assigned as Rtf. A non-empty body must
            // be RTF text, since the RichTextBox Rtf setter rejects text that is not RTF.
            if (text[2].Length > 0) infoRichTextBox.Rtf = text[2]; else infoRichTextBox.Clear();
            infoPictureBox.Image = (Image)obj2;
        }

        public void Cleanup()
        {
        }

        public void UpdatePanel()
        {
        }

        public void ForceUpdatePanel()
        {
        }

        public void PerformAction(string command, object[] args)
        {
        }

        private void InitializeComponent()
        {
            this.infoPictureBox = new System.Windows.Forms.PictureBox();
            this.titleLabel = new System.Windows.Forms.Label();
            this.subtitleLabel = new System.Windows.Forms.Label();
            this.infoRichTextBox = new System.Windows.Forms.RichTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.infoPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // infoPictureBox
            // 
            this.infoPictureBox.Location = new System.Drawing.Point(10, 10);
            this.infoPictureBox.Name = "infoPictureBox";
            this.infoPictureBox.Size = new System.Drawing.Size(64, 64);
            this.infoPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.infoPictureBox.TabStop = false;
            // 
            // titleLabel
            // 
            this.titleLabel.AutoSize = true;
            this.titleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.titleLabel.Location = new System.Drawing.Point(84, 12);
            this.titleLabel.Name = "titleLabel";
            // 
            // subtitleLabel
            // 
            this.subtitleLabel.AutoSize = true;
            this.subtitleLabel.Location = new System.Drawing.Point(86, 40);
            this.subtitleLabel.Name = "subtitleLabel";
            // 
            // infoRichTextBox
            // 
            this.infoRichTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.infoRichTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.infoRichTextBox.Location = new System.Drawing.Point(10, 84);
            this.infoRichTextBox.Name = "infoRichTextBox";
            this.infoRichTextBox.ReadOnly = true;
            this.infoRichTextBox.Size = new System.Drawing.Size(580, 406);
            this.infoRichTextBox.TabIndex = 0;
            // 
            // InformationPanel
            // 
            this.Controls.Add(this.infoRichTextBox);
            this.Controls.Add(this.subtitleLabel);
            this.Controls.Add(this.titleLabel);
            this.Controls.Add(this.infoPictureBox);
            this.Name = "InformationPanel";
            this.Size = new System.Drawing.Size(600, 500);
            ((System.ComponentModel.ISupportInitialize)(this.infoPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
