/*
 * A Windows Forms dialog that builds its controls and then makes one remote query, reading the
 * boot-capabilities record through the AmtSystem passed to the constructor. It fills a two-column
 * list with a fixed set of feature rows. The constructor stores the computer in _computer, creates
 * the controls, and then reads _computer once to fill the list. Nothing is queried again after
 * that. The Close button is the only handler, and it just closes the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Intel.Manageability.Cim.Typed;
using ManageabilityStack;

namespace ManageabilityControls
{
    /// <summary>
    /// Read-only list showing which boot, lock and verbosity features one managed computer reports.
    /// </summary>
    public class TerminalBootCapabilities : Form
    {
        /// <summary>
        /// Must be non-null before PopulateListView runs, because the constructor queries it
        /// straight away.
        /// </summary>
        AmtSystem _computer = null;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Details view with two columns. The text passed to Items.Add fills the Feature column,
		/// and the first subitem added to that row fills the Supported column.
		/// </summary>
		private System.Windows.Forms.ListView BootCapabilitesListView;
		private System.Windows.Forms.ColumnHeader FeatureColumn;
		private System.Windows.Forms.ColumnHeader SupportedColumn;
		/// <summary>
		/// InitializeComponent wires its Click event to CloseButton_Click.
		/// </summary>
		private System.Windows.Forms.Button CloseButton;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
		protected override void Dispose( bool disposing )
		{
			// The null check matters because components is never assigned in this class.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// This runs whether or not disposing is true, so the Form's own cleanup always
			// happens.
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TerminalBootCapabilities));
			this.BootCapabilitesListView = new System.Windows.Forms.ListView();
			this.FeatureColumn = new System.Windows.Forms.ColumnHeader();
			this.SupportedColumn = new System.Windows.Forms.ColumnHeader();
			this.CloseButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// BootCapabilitesListView
			// 
			this.BootCapabilitesListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.FeatureColumn,
            this.SupportedColumn});
			this.BootCapabilitesListView.GridLines = true;
			this.BootCapabilitesListView.Location = new System.Drawing.Point(12, 12);
			this.BootCapabilitesListView.MultiSelect = false;
			this.BootCapabilitesListView.Name = "BootCapabilitesListView";
			this.BootCapabilitesListView.Size = new System.Drawing.Size(266, 303);
			this.BootCapabilitesListView.TabIndex = 0;
			this.BootCapabilitesListView.UseCompatibleStateImageBehavior = false;
			this.BootCapabilitesListView.View = System.Windows.Forms.View.Details;
			// 
			// FeatureColumn
			// 
			this.FeatureColumn.Text = "Feature";
			this.FeatureColumn.Width = 176;
			// 
			// SupportedColumn
			// 
			this.SupportedColumn.Text = "Supported";
			this.SupportedColumn.Width = 71;
			// 
			// CloseButton
			// 
			this.CloseButton.Location = new System.Drawing.Point(203, 321);
			this.CloseButton.Name = "CloseButton";
			this.CloseButton.Size = new System.Drawing.Size(75, 23);
			this.CloseButton.TabIndex = 1;
			this.CloseButton.Text = "Close";
			this.CloseButton.UseVisualStyleBackColor = true;
			this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
			// 
			// TerminalBootCapabilities
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(290, 355);
			this.Controls.Add(this.CloseButton);
			this.Controls.Add(this.BootCapabilitesListView);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "TerminalBootCapabilities";
			this.Text = "Boot Capabilities";
			this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// A null computer makes PopulateListView throw a NullReferenceException when it reads
        /// _computer.Remote. Because that happens inside the constructor, no form instance is
        /// returned.
        /// </summary>
        public TerminalBootCapabilities(AmtSystem computer)
        {
            _computer = computer;
            InitializeComponent();
            // This must run after InitializeComponent, which creates the list view. The remote
            // query runs once, so an exception from it propagates out of the constructor.
            PopulateListView();
        }

        /// <summary>
        /// Adds 20 rows in one pass. Items.Add appends rather than replaces, so a second call would
        /// duplicate every row. The constructor is the only caller.
        /// </summary>
        private void PopulateListView()
        {
            // The result is read once and is not refreshed while the form is open.
            AMT_BootCapabilities bc = _computer.Remote.GetBootCapabilities();
            // Reused for every row. Items.Add returns the item it just appended, so each
            // SubItems.Add attaches to the current row and not to an earlier one.
            ListViewItem lvi;
            // Each row gets a feature name and a Supported cell. When the matching Exist flag is
            // false, the value is not read and "false" is shown instead. Rows appear in the fixed
            // order below.
            lvi = BootCapabilitesListView.Items.Add("IDER");
            // The Supported text comes from the value's own ToString, so its exact wording depends
            // on that property's type. An absent value always shows the literal lowercase "false".
            // For example, a reported value whose ToString gives "False" would not look the same
            // as an unreported one.
            if (bc.IDERExist) 
                lvi.SubItems.Add(bc.IDER.ToString());
            else
                lvi.SubItems.Add("false");
            lvi = BootCapabilitesListView.Items.Add("SOL");
            if (bc.SOLExist) 
                lvi.SubItems.Add(bc.SOL.ToString());
            else
                lvi.SubItems.Add("false");
            // This row and the next two cover the BIOS-related flags. Every row uses the same
            // shape: add the name, test the Exist flag, then add exactly one subitem.
            lvi = BootCapabilitesListView.Items.Add("BIOS Reflash");
            if (bc.BIOSReflashExist) 
                lvi.SubItems.Add(bc.BIOSReflash.ToString());
            else
                lvi.SubItems.Add("false");
            lvi = BootCapabilitesListView.Items.Add("BIOS Setup");
            if (bc.BIOSSetupExist) 
                lvi.SubItems.Add(bc.BIOSSetup.ToString());
            else
                lvi.SubItems.Add("false");
            lvi = BootCapabilitesListView.Items.Add("BIOS Pause");
            if (bc.BIOSPauseExist) 
                lvi.SubItems.Add(bc.BIOSPause.ToString());
            else
                lvi.SubItems.Add("false");
            // Rows from here to the CD or DVD row are the forced boot-target options.
            lvi = BootCapabilitesListView.Items.Add("Force PXE Boot");
            if (bc.ForcePXEBootExist) 
                lvi.SubItems.Add(bc.ForcePXEBoot.ToString());
             else
                lvi.SubItems.Add("false");
             lvi = BootCapabilitesListView.Items.Add("Force Hard Drive Boot");
            if (bc.ForceHardDriveBootExist) 
                lvi.SubItems.Add(bc.ForceHardDriveBoot.ToString());
             else
                lvi.SubItems.Add("false");
             lvi = BootCapabilitesListView.Items.Add("Force Hard Drive Safe Mode Boot");
            if (bc.ForceHardDriveSafeModeBootExist) 
                lvi.SubItems.Add(bc.ForceHardDriveSafeModeBoot.ToString());
             else
                lvi.SubItems.Add("false");
             lvi = BootCapabilitesListView.Items.Add("Force Diagnostic Boot");
            if (bc.ForceDiagnosticBootExist) 
                lvi.SubItems.Add(bc.ForceDiagnosticBoot.ToString());
             else
                lvi.SubItems.Add("false");
             lvi = BootCapabilitesListView.Items.Add("Force CD or DVD Boot");
            if (bc.ForceCDorDVDBootExist) 
                lvi.SubItems.Add(bc.ForceCDorDVDBoot.ToString());
             else
                lvi.SubItems.Add("false");
             lvi = BootCapabilitesListView.Items.Add("Verbosity Screen Blank");
            if (bc.VerbosityScreenBlankExist) 
                lvi.SubItems.Add(bc.VerbosityScreenBlank.ToString());
             else
                lvi.SubItems.Add("false");
             // Rows from here to the sleep button row are the physical input lock flags.
             lvi = BootCapabilitesListView.Items.Add("Power Button Lock");
            if (bc.PowerButtonLockExist) 
                lvi.SubItems.Add(bc.PowerButtonLock.ToString());
             else
                lvi.SubItems.Add("false");
             lvi = BootCapabilitesListView.Items.Add("Reset Button Lock");
            if (bc.ResetButtonLockExist) 
                lvi.SubItems.Add(bc.ResetButtonLock.ToString());
             else
                lvi.SubItems.Add("false");
             lvi = BootCapabilitesListView.Items.Add("Keyboard Lock");
            if (bc.KeyboardLockExist) 
                lvi.SubItems.Add(bc.KeyboardLock.ToString());
             else
                lvi.SubItems.Add("false");
             lvi = BootCapabilitesListView.Items.Add("Sleep Button Lock");
            if (bc.SleepButtonLockExist) 
                lvi.SubItems.Add(bc.SleepButtonLock.ToString());
             else
                lvi.SubItems.Add("false");
             lvi = BootCapabilitesListView.Items.Add("User Password Bypass");
            if (bc.UserPasswordBypassExist) 
                lvi.SubItems.Add(bc.UserPasswordBypass.ToString());
             else
                lvi.SubItems.Add("false");
             // Each row reads one Exist flag and one value from the same bc record, so a new
             // feature needs both properties on AMT_BootCapabilities.
             lvi = BootCapabilitesListView.Items.Add("Forced Progress Events");
            if (bc.ForcedProgressEventsExist) 
                lvi.SubItems.Add(bc.ForcedProgressEvents.ToString());
             else
                lvi.SubItems.Add("false");
             lvi = BootCapabilitesListView.Items.Add("Verbosity Verbose");
            if (bc.VerbosityVerboseExist) 
                lvi.SubItems.Add(bc.VerbosityVerbose.ToString());
             else
                lvi.SubItems.Add("false");
             lvi = BootCapabilitesListView.Items.Add("Verbosity Quiet");
            if (bc.VerbosityQuietExist) 
                lvi.SubItems.Add(bc.VerbosityQuiet.ToString());
             else
                lvi.SubItems.Add("false");
             // When adding a row, keep to exactly one SubItems.Add per item. A skipped or extra
             // subitem would leave the Supported cell empty or add a cell with no column header.
             lvi = BootCapabilitesListView.Items.Add("Configuration Data Reset");
            if (bc.ConfigurationDataResetExist) 
                lvi.SubItems.Add(bc.ConfigurationDataReset.ToString());
             else
                lvi.SubItems.Add("false");
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            // For a modeless form, Close also disposes it. If the form was shown with ShowDialog,
            // it is hidden instead, and because this button sets no DialogResult, the caller gets
            // Cancel.
            this.Close();
        }
    }
}
