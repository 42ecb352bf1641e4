using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ManageabilityStack;

namespace ManageabilityCommanderTool.Panels
{
    /// <summary>
    /// The common page of a connected system's logs and storage: a title, a line of information and a list of rows
    /// that the panel reads from the system (obj1), with a button that reads them again from the device when the
    /// panel has a cache to clear.
    /// </summary>
    public abstract class ListPanel : UserControl, PanelInterface
    {
        protected MainForm mainform;
        protected AmtSystem computer;

        protected Label titleLabel;
        protected Label infoLabel;
        protected ListView listView;
        private Button refreshButton;

        protected ListPanel(string title, bool refreshable, params string[] columns)
        {
            InitializeComponent();
            titleLabel.Text = title;
            refreshButton.Visible = refreshable;
            for (int i = 0; i < columns.Length; i++) listView.Columns.Add(columns[i], i < columns.Length - 1 ? 120 : Math.Max(80, 560 - 120 * i));
        }

        public virtual void Setup(MainForm parent, object obj1, object obj2)
        {
            mainform = parent;
            computer = (AmtSystem)obj1;
        }

        public void Cleanup()
        {
            computer = null;
        }

        public void UpdatePanel()
        {
            listView.BeginUpdate();
            listView.Items.Clear();
            if (computer.State == AmtSystemObjState.Connected)
            {
                foreach (string[] row in Rows()) listView.Items.Add(new ListViewItem(row));
            }
            listView.EndUpdate();
        }

        /// <summary>
        /// Reads the rows again from the device.
        /// </summary>
        public void ForceUpdatePanel()
        {
            ClearCache();
            UpdatePanel();
        }

        public void PerformAction(string command, object[] args)
        {
        }

        /// <summary>
        /// The rows of the connected system; the information line may be set here.
        /// </summary>
        protected abstract IEnumerable<string[]> Rows();

        protected virtual void ClearCache()
        {
        }

        private void refreshButton_Click(object sender, EventArgs e)
        {
            ForceUpdatePanel();
        }

        private void InitializeComponent()
        {
            this.titleLabel = new System.Windows.Forms.Label();
            this.infoLabel = new System.Windows.Forms.Label();
            this.refreshButton = new System.Windows.Forms.Button();
            this.listView = new System.Windows.Forms.ListView();
            this.SuspendLayout();
            // 
            // titleLabel
            // 
            this.titleLabel.AutoSize = true;
            this.titleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.titleLabel.Location = new System.Drawing.Point(10, 12);
            this.titleLabel.Name = "titleLabel";
            // 
            // infoLabel
            // 
            this.infoLabel.AutoSize = true;
            this.infoLabel.Location = new System.Drawing.Point(12, 44);
            this.infoLabel.Name = "infoLabel";
            // 
            // refreshButton
            // 
            this.refreshButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.refreshButton.Location = new System.Drawing.Point(498, 12);
            this.refreshButton.Name = "refreshButton";
            this.refreshButton.Size = new System.Drawing.Size(90, 24);
            this.refreshButton.TabIndex = 1;
            this.refreshButton.Text = "Refresh";
            this.refreshButton.Click += new System.EventHandler(this.refreshButton_Click);
            // 
            // listView
            // 
            this.listView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.listView.FullRowSelect = true;
            this.listView.GridLines = true;
            this.listView.Location = new System.Drawing.Point(12, 70);
            this.listView.Name = "listView";
            this.listView.Size = new System.Drawing.Size(576, 420);
            this.listView.TabIndex = 0;
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.View = System.Windows.Forms.View.Details;
            // 
            // ListPanel
            // 
            this.Controls.Add(this.listView);
            this.Controls.Add(this.refreshButton);
            this.Controls.Add(this.infoLabel);
            this.Controls.Add(this.titleLabel);
            this.Name = "ListPanel";
            this.Size = new System.Drawing.Size(600, 500);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
