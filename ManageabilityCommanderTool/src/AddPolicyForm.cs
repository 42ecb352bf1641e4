/*
 * Builds a network policy from a name, a precedence, an anti-spoofing flag and a chosen set of the
 * system's existing filters, and hands it to CircuitBreaker.AddPolicy. The constructor fills the
 * checklist from GetCircuitBreakerFilters and tags each entry with its filter's creation handle.
 * The OK handler turns the checked entries back into handles.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ManageabilityStack;

using static ManageabilityStack.Utils;

namespace ManageabilityCommanderTool
{
    /// <summary>
    /// Asks for a network policy of the system's filters and creates it on the system.
    /// </summary>
    public class AddPolicyForm : Form
    {
        private AmtSystem computer;

        private Label nameLabel;
        private TextBox nameTextBox;
        private Label precedenceLabel;
        private NumericUpDown precedenceNumericUpDown;
        private CheckBox antiSpoofingCheckBox;
        private Label filtersLabel;
        private CheckedListBox filtersCheckedListBox;
        private Button okButton;
        private Button cancelButton;

        public AddPolicyForm(AmtSystem computer)
        {
            this.computer = computer;
            InitializeComponent();
            // The filter list is read only once, here, so filters added while the dialog is open
            // do not appear.
            foreach (CircuitBreakerFilterInfoType f in computer.CircuitBreaker.GetCircuitBreakerFilters())
                filtersCheckedListBox.Items.Add(new DropDownItem(f.Filter.FilterName, 0, f.FilterCreationHandle));
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // Returning here leaves the dialog open, because only a completed AddPolicy call sets
            // DialogResult.
            if (nameTextBox.Text.Trim().Length == 0)
            {
                MessageBox.Show(this, "Enter a name for the policy.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            CircuitBreakerPolicyType policy = new CircuitBreakerPolicyType();
            policy.PolicyName = nameTextBox.Text.Trim();
            // The control caps precedence at 65535, so the uint cast always fits.
            policy.PolicyPrecedence = (uint)precedenceNumericUpDown.Value;
            policy.AntiSpoofingSupport = antiSpoofingCheckBox.Checked;
            List<uint> filters = new List<uint>();
            // Each Tag is expected to be the uint creation handle given when the list was filled.
            // Checking no filters yields an empty array, not null.
            foreach (DropDownItem f in filtersCheckedListBox.CheckedItems) filters.Add((uint)f.Tag);
            policy.FilterCreationHandles = filters.ToArray();
            computer.CircuitBreaker.AddPolicy(policy);
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.nameLabel = new System.Windows.Forms.Label();
            this.nameTextBox = new System.Windows.Forms.TextBox();
            this.precedenceLabel = new System.Windows.Forms.Label();
            this.precedenceNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.antiSpoofingCheckBox = new System.Windows.Forms.CheckBox();
            this.filtersLabel = new System.Windows.Forms.Label();
            this.filtersCheckedListBox = new System.Windows.Forms.CheckedListBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.precedenceNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // nameLabel
            // 
            this.nameLabel.AutoSize = true;
            this.nameLabel.Location = new System.Drawing.Point(12, 15);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Text = "Name";
            // 
            // nameTextBox
            // 
            this.nameTextBox.Location = new System.Drawing.Point(100, 12);
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.Size = new System.Drawing.Size(210, 20);
            this.nameTextBox.TabIndex = 0;
            // 
            // precedenceLabel
            // 
            this.precedenceLabel.AutoSize = true;
            this.precedenceLabel.Location = new System.Drawing.Point(12, 41);
            this.precedenceLabel.Name = "precedenceLabel";
            this.precedenceLabel.Text = "Precedence";
            // 
            // precedenceNumericUpDown
            // 
            this.precedenceNumericUpDown.Location = new System.Drawing.Point(100, 38);
            this.precedenceNumericUpDown.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.precedenceNumericUpDown.Name = "precedenceNumericUpDown";
            this.precedenceNumericUpDown.Size = new System.Drawing.Size(80, 20);
            this.precedenceNumericUpDown.TabIndex = 1;
            // 
            // antiSpoofingCheckBox
            // 
            this.antiSpoofingCheckBox.AutoSize = true;
            this.antiSpoofingCheckBox.Location = new System.Drawing.Point(100, 66);
            this.antiSpoofingCheckBox.Name = "antiSpoofingCheckBox";
            this.antiSpoofingCheckBox.TabIndex = 2;
            this.antiSpoofingCheckBox.Text = "Drop spoofed packets";
            // 
            // filtersLabel
            // 
            this.filtersLabel.AutoSize = true;
            this.filtersLabel.Location = new System.Drawing.Point(12, 94);
            this.filtersLabel.Name = "filtersLabel";
            this.filtersLabel.Text = "Filters";
            // 
            // filtersCheckedListBox
            // 
            this.filtersCheckedListBox.CheckOnClick = true;
            this.filtersCheckedListBox.Location = new System.Drawing.Point(100, 94);
            this.filtersCheckedListBox.Name = "filtersCheckedListBox";
            this.filtersCheckedListBox.Size = new System.Drawing.Size(210, 109);
            this.filtersCheckedListBox.TabIndex = 3;
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(154, 215);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 4;
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(235, 215);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 5;
            this.cancelButton.Text = "Cancel";
            // 
            // AddPolicyForm
            // 
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(322, 250);
            this.Controls.Add(this.nameLabel);
            this.Controls.Add(this.nameTextBox);
            this.Controls.Add(this.precedenceLabel);
            this.Controls.Add(this.precedenceNumericUpDown);
            this.Controls.Add(this.antiSpoofingCheckBox);
            this.Controls.Add(this.filtersLabel);
            this.Controls.Add(this.filtersCheckedListBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddPolicyForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add Policy";
            ((System.ComponentModel.ISupportInitialize)(this.precedenceNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
