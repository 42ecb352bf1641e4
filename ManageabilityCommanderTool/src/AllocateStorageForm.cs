/*
 * Shows a dialog that collects an enterprise, an application name, a vendor name, a block name and
 * a size, then asks the storage object to allocate a block from them. The constructor fills the
 * enterprise list and picks the first selection. Choosing an enterprise refills the application
 * list from storage. Choosing an application copies its vendor into the vendor box. The OK handler
 * checks the typed values against the current free space, calls AllocateBlock, and closes with OK
 * only when the status is Success.
 */
using System;
using System.Windows.Forms;
using ManageabilityStack;

namespace ManageabilityCommanderTool
{
    /// <summary>
    /// Allocates a block of a system's data storage for an application of an enterprise: one of the enterprise's
    /// applications, or a new one. The enterprise and the application given (either may be null) are chosen first.
    /// </summary>
    public class AllocateStorageForm : Form
    {
        private AmtStorage storage;
        private AmtApplication application;

        private Label enterpriseLabel;
        private ComboBox enterpriseComboBox;
        private Label applicationLabel;
        private ComboBox applicationComboBox;
        private Label vendorLabel;
        private TextBox vendorTextBox;
        private Label blockLabel;
        private TextBox blockTextBox;
        private Label sizeLabel;
        private NumericUpDown sizeNumericUpDown;
        private Label freeLabel;
        private Button okButton;
        private Button cancelButton;

        public AllocateStorageForm(AmtStorage storage, AmtEnterprise enterprise, AmtApplication application)
        {
            InitializeComponent();
            this.storage = storage;
            // Kept so that each refill of the application list can select it again when it belongs
            // to the chosen enterprise.
            this.application = application;
            foreach (AmtEnterprise e in storage.GetEnterpriseEntries())
            {
                enterpriseComboBox.Items.Add(new Utils.DropDownItem(e.Name, (int)e.Handle, e));
                // The given enterprise wins; with none given, the enterprise named by the
                // application's EnterpriseName is picked. Each assignment raises
                // SelectedIndexChanged, which refills the application list, and if several entries
                // match, the last one stays selected.
                if (e == enterprise || (enterprise == null && application != null && e.Name == application.EnterpriseName)) enterpriseComboBox.SelectedIndex = enterpriseComboBox.Items.Count - 1;
            }
            // Falls back to the first enterprise so that Enterprise always has a selected item to
            // read; on an empty list, setting index 0 throws ArgumentOutOfRangeException.
            if (enterpriseComboBox.SelectedIndex < 0) enterpriseComboBox.SelectedIndex = 0;
            freeLabel.Text = storage.GetFreeSize() + " bytes free";
        }

        /// <summary>
        /// Reads the tag of the selected drop-down item, which the constructor guarantees exists.
        /// </summary>
        private AmtEnterprise Enterprise { get { return (AmtEnterprise)((Utils.DropDownItem)enterpriseComboBox.SelectedItem).Tag; } }

        private void enterpriseComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            applicationComboBox.Items.Clear();
            // Clears what the previous enterprise left; the application box is editable, so its
            // text survives a Clear of its items.
            applicationComboBox.Text = vendorTextBox.Text = "";
            foreach (AmtApplication a in storage.GetApplications(Enterprise))
            {
                applicationComboBox.Items.Add(new Utils.DropDownItem(a.ApplicationName, 0, a));
                if (a == application) applicationComboBox.SelectedIndex = applicationComboBox.Items.Count - 1;
            }
        }

        private void applicationComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            Utils.DropDownItem item = (Utils.DropDownItem)applicationComboBox.SelectedItem;
            // The item is null while a name is being typed rather than picked, and the vendor text
            // is then left for the user to fill in.
            if (item != null) vendorTextBox.Text = ((AmtApplication)item.Tag).VendorName;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            string message = null;
            // Free space is read again at the moment of OK rather than taken from the label, which
            // shows the value from when the form opened.
            uint free = storage.GetFreeSize();
            // The first failing check wins. For example, with 4096 bytes free and a size of 8192,
            // the message reports 4096. The vendor may be empty.
            if (applicationComboBox.Text.Trim().Length == 0) message = "Type the name of the application.";
            else if (blockTextBox.Text.Trim().Length == 0) message = "Type the name of the block.";
            else if (sizeNumericUpDown.Value > free) message = string.Format("The block is larger than the space left ({0} bytes).", free);
            if (message != null)
            {
                MessageBox.Show(this, message, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // The application name is taken from the box's text, so a newly typed name makes a new
            // application. The size is at least 1 by the control's Minimum.
            AmtStorageWrapper.AmtStorageStatus status = storage.AllocateBlock(Enterprise, vendorTextBox.Text.Trim(), applicationComboBox.Text.Trim(), blockTextBox.Text.Trim(), (uint)sizeNumericUpDown.Value);
            if (status != AmtStorageWrapper.AmtStorageStatus.Success)
            {
                // The dialog stays open with its inputs, so the user can change them and try
                // again.
                Utils.ErrorMessageBox(this, Text, "The block could not be allocated: " + status);
                return;
            }
            // Setting DialogResult closes a modal form. On every other path it stays open.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// AcceptButton makes Enter run okButton_Click, and the Cancel button's DialogResult closes
        /// the form with Cancel without any handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.enterpriseLabel = new System.Windows.Forms.Label();
            this.enterpriseComboBox = new System.Windows.Forms.ComboBox();
            this.applicationLabel = new System.Windows.Forms.Label();
            this.applicationComboBox = new System.Windows.Forms.ComboBox();
            this.vendorLabel = new System.Windows.Forms.Label();
            this.vendorTextBox = new System.Windows.Forms.TextBox();
            this.blockLabel = new System.Windows.Forms.Label();
            this.blockTextBox = new System.Windows.Forms.TextBox();
            this.sizeLabel = new System.Windows.Forms.Label();
            this.sizeNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.freeLabel = new System.Windows.Forms.Label();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.sizeNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // enterpriseLabel
            // 
            this.enterpriseLabel.AutoSize = true;
            this.enterpriseLabel.Location = new System.Drawing.Point(12, 15);
            this.enterpriseLabel.Name = "enterpriseLabel";
            this.enterpriseLabel.Text = "Enterprise";
            // 
            // enterpriseComboBox
            // 
            this.enterpriseComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.enterpriseComboBox.Location = new System.Drawing.Point(100, 12);
            this.enterpriseComboBox.Name = "enterpriseComboBox";
            this.enterpriseComboBox.Size = new System.Drawing.Size(220, 21);
            this.enterpriseComboBox.TabIndex = 0;
            this.enterpriseComboBox.SelectedIndexChanged += new System.EventHandler(this.enterpriseComboBox_SelectedIndexChanged);
            // 
            // applicationLabel
            // 
            this.applicationLabel.AutoSize = true;
            this.applicationLabel.Location = new System.Drawing.Point(12, 42);
            this.applicationLabel.Name = "applicationLabel";
            this.applicationLabel.Text = "Application";
            // 
            // applicationComboBox
            // 
            this.applicationComboBox.Location = new System.Drawing.Point(100, 39);
            this.applicationComboBox.Name = "applicationComboBox";
            this.applicationComboBox.Size = new System.Drawing.Size(220, 21);
            this.applicationComboBox.TabIndex = 1;
            this.applicationComboBox.SelectedIndexChanged += new System.EventHandler(this.applicationComboBox_SelectedIndexChanged);
            // 
            // vendorLabel
            // 
            this.vendorLabel.AutoSize = true;
            this.vendorLabel.Location = new System.Drawing.Point(12, 69);
            this.vendorLabel.Name = "vendorLabel";
            this.vendorLabel.Text = "Vendor";
            // 
            // vendorTextBox
            // 
            this.vendorTextBox.Location = new System.Drawing.Point(100, 66);
            this.vendorTextBox.Name = "vendorTextBox";
            this.vendorTextBox.Size = new System.Drawing.Size(220, 20);
            this.vendorTextBox.TabIndex = 2;
            // 
            // blockLabel
            // 
            this.blockLabel.AutoSize = true;
            this.blockLabel.Location = new System.Drawing.Point(12, 95);
            this.blockLabel.Name = "blockLabel";
            this.blockLabel.Text = "Block name";
            // 
            // blockTextBox
            // 
            this.blockTextBox.Location = new System.Drawing.Point(100, 92);
            this.blockTextBox.Name = "blockTextBox";
            this.blockTextBox.Size = new System.Drawing.Size(220, 20);
            this.blockTextBox.TabIndex = 3;
            // 
            // sizeLabel
            // 
            this.sizeLabel.AutoSize = true;
            this.sizeLabel.Location = new System.Drawing.Point(12, 121);
            this.sizeLabel.Name = "sizeLabel";
            this.sizeLabel.Text = "Size (bytes)";
            // 
            // sizeNumericUpDown
            // 
            this.sizeNumericUpDown.Increment = new decimal(new int[] { 1024, 0, 0, 0 });
            this.sizeNumericUpDown.Location = new System.Drawing.Point(100, 118);
            this.sizeNumericUpDown.Maximum = new decimal(new int[] { -1, 0, 0, 0 });
            this.sizeNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.sizeNumericUpDown.Name = "sizeNumericUpDown";
            this.sizeNumericUpDown.Size = new System.Drawing.Size(100, 20);
            this.sizeNumericUpDown.TabIndex = 4;
            this.sizeNumericUpDown.Value = new decimal(new int[] { 1024, 0, 0, 0 });
            // 
            // freeLabel
            // 
            this.freeLabel.AutoSize = true;
            this.freeLabel.Location = new System.Drawing.Point(210, 121);
            this.freeLabel.Name = "freeLabel";
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(164, 152);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 24);
            this.okButton.TabIndex = 5;
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(245, 152);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 24);
            this.cancelButton.TabIndex = 6;
            this.cancelButton.Text = "Cancel";
            // 
            // AllocateStorageForm
            // 
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(334, 188);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.freeLabel);
            this.Controls.Add(this.sizeNumericUpDown);
            this.Controls.Add(this.sizeLabel);
            this.Controls.Add(this.blockTextBox);
            this.Controls.Add(this.blockLabel);
            this.Controls.Add(this.vendorTextBox);
            this.Controls.Add(this.vendorLabel);
            this.Controls.Add(this.applicationComboBox);
            this.Controls.Add(this.applicationLabel);
            this.Controls.Add(this.enterpriseComboBox);
            this.Controls.Add(this.enterpriseLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AllocateStorageForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Allocate Storage Block";
            ((System.ComponentModel.ISupportInitialize)(this.sizeNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
