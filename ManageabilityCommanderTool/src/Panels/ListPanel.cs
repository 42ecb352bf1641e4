/*
 * Base for panels that show rows in one list view. A subclass passes its title, button text and
 * column names, implements Fill to add rows through Add, and may override Edit, which the button
 * calls. Setup stores the parent, system and item. UpdatePanel clears the list and calls Fill only
 * while the system is Connected, so Fill can assume a live system. Cleanup unbinds the system, and
 * later updates then do nothing.
 */
using System;
using System.Windows.Forms;
using ManageabilityStack;

namespace ManageabilityCommanderTool.Panels
{
    /// <summary>
    /// The layout of the networking, watchdog, log and storage panels of a connected system (obj1; obj2 the item shown,
    /// if any): a title, a list of items or properties that Fill writes, and, for a panel that opens an editor or reads
    /// its data again, its button.
    /// </summary>
    public abstract class ListPanel : UserControl, PanelInterface
    {
        protected MainForm mainform;
        protected AmtSystem computer;
        protected object item;

        protected Label titleLabel;
        protected ListView listView;
        protected Button editButton;

        protected ListPanel(string title, string button, params string[] columns)
        {
            InitializeComponent();
            titleLabel.Text = title;
            // Columns share 560 pixels by integer division: 2 columns give 280 each, 3 give 186,
            // and 5 give 112.
            foreach (string column in columns) listView.Columns.Add(column, 560 / columns.Length);
            // A null button text hides the button, and the list grows 34 pixels into its space.
            if (button == null)
            {
                listView.Height += 34;
                editButton.Visible = false;
            }
            editButton.Text = button;
        }

        public virtual void Setup(MainForm parent, object obj1, object obj2)
        {
            mainform = parent;
            computer = (AmtSystem)obj1;
            item = obj2;
        }

        public void Cleanup()
        {
            computer = null;
        }

        /// <summary>
        /// Reads the device again; nothing once the system is gone or disconnected.
        /// </summary>
        public void UpdatePanel()
        {
            if (computer == null || computer.State != AmtSystemObjState.Connected) return;
            // BeginUpdate and EndUpdate hold repainting while rows are added. The list is cleared
            // first so Fill always starts empty.
            listView.BeginUpdate();
            listView.Items.Clear();
            Fill();
            listView.EndUpdate();
        }

        public void ForceUpdatePanel()
        {
            UpdatePanel();
        }

        public void PerformAction(string command, object[] args)
        {
        }

        protected abstract void Fill();

        protected virtual void Edit()
        {
        }

        protected void Add(object tag, params string[] row)
        {
            // The tag keeps the source object with its row, or null for plain property rows.
            listView.Items.Add(new ListViewItem(row) { Tag = tag });
        }

        private void editButton_Click(object sender, EventArgs e)
        {
            Edit();
        }

        private void InitializeComponent()
        {
            this.titleLabel = new System.Windows.Forms.Label();
            this.listView = new System.Windows.Forms.ListView();
            this.editButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // titleLabel
            // 
            this.titleLabel.AutoSize = true;
            this.titleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.titleLabel.Location = new System.Drawing.Point(10, 12);
            this.titleLabel.Name = "titleLabel";
            // 
            // listView
            // 
            this.listView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.listView.FullRowSelect = true;
            this.listView.GridLines = true;
            this.listView.HideSelection = false;
            this.listView.Location = new System.Drawing.Point(12, 44);
            this.listView.MultiSelect = false;
            this.listView.Name = "listView";
            this.listView.Size = new System.Drawing.Size(576, 412);
            this.listView.TabIndex = 0;
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.View = System.Windows.Forms.View.Details;
            // 
            // editButton
            // 
            this.editButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.editButton.Location = new System.Drawing.Point(12, 466);
            this.editButton.Name = "editButton";
            this.editButton.Size = new System.Drawing.Size(120, 24);
            this.editButton.TabIndex = 1;
            this.editButton.Click += new System.EventHandler(this.editButton_Click);
            // 
            // ListPanel
            // 
            this.Controls.Add(this.editButton);
            this.Controls.Add(this.listView);
            this.Controls.Add(this.titleLabel);
            this.Name = "ListPanel";
            this.Size = new System.Drawing.Size(600, 500);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
