/*
 * Shows the KVM settings of one AmtSystem in a fixed dialog and writes edited values back to the
 * device. The constructor stores the system, builds the controls and calls UpdateFields.
 * UpdateFields reads the KVM state, the opt-in flag and timeout, the default screen, the session
 * timeout and the stored RFB password into the controls. OK runs the setters in a fixed order:
 * password, port state, opt-in, opt-in timeout, default screen, then session timeout. Each works
 * on the same system field and reports its own failure in a warning box. If all succeed the form
 * closes; otherwise UpdateFields reloads the device values and the dialog stays open.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;

using ManageabilityStack;

namespace ManageabilityControls
{
    /// <summary>
    /// Cancel carries DialogResult.Cancel and OK does not. OK therefore closes the form only
    /// through the Close call in okButton_Click, after every setter succeeds, while Cancel closes a
    /// modally shown dialog without writing anything.
    /// </summary>
    public class EditKVMForm : Form
    {
        /// <summary>
        /// Values are indices into KvmStateComboBox.Items and must follow the order of its AddRange
        /// list: Disabled, redirection only, standard only, both.
        /// </summary>
        private enum KvmStateComboBoxItems
        {
            DISABLED = 0,
            REDIR_ONLY = 1,
            STANDARD_ONLY = 2,
            BOTH = 3,
        }
        /// <summary>
        /// Container for designer components; Dispose releases it only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Button cancelButton;
        private Button okButton;
        private GroupBox groupBox1;
        /// <summary>
        /// Entries are plain strings whose positions are named by KvmStateComboBoxItems.
        /// UpdateFields selects an entry by index, and setKVMState matches the selection by
        /// reference against the same entries.
        /// </summary>
        private ComboBox KvmStateComboBox;
        private Label label1;
        private GroupBox groupBox2;
        /// <summary>
        /// Opt-in timeout in seconds, limited to 10..4095. UpdateFields replaces the designer
        /// default of 60 with the device value.
        /// </summary>
        private NumericUpDown numericUpDownOptInTimeout;
        private Label OptInTimeoutLabel;
        private CheckBox OptInCheckBox;
        private GroupBox groupBox3;
        /// <summary>
        /// Starts empty with its text hidden. UpdateFields fills it from the stored RFB password
        /// only while it is empty, and setRFBPassword sends it only when it is non-empty.
        /// </summary>
        private PasswordControl passwordControl;
        /// <summary>
        /// Starts checked, so a new password the device accepts is stored locally unless the user
        /// clears this box.
        /// </summary>
        private CheckBox rememberPasswordCheckBox;
        private Label passwordLabel;
        private GroupBox groupBox4;
        private RadioButton Monitor1RadioButton;
        private RadioButton Monitor0RadiotButton;
        private Label label3;
        private GroupBox groupBox5;
        /// <summary>
        /// Session timeout in minutes, limited to 0..255 by the default Minimum and the Maximum set
        /// in InitializeComponent.
        /// </summary>
        private NumericUpDown numericUpDownTCPSessionTimeout;
        private Label label4;
        /// <summary>
        /// Hidden by default; UpdateFields shows it in red only when the device reports
        /// MEBxDisabled.
        /// </summary>
        private Label KVMMEBxStateLabel;
        /// <summary>
        /// Disabled together with OptInCheckBox when the device is in client control mode.
        /// </summary>
        private Label UserConsentLabel;

        /// <summary>
        /// Device through which every read and write in this form goes: its KVM and UserConsent
        /// settings and its stored RFB password. Set once in the constructor.
        /// </summary>
        private AmtSystem system;
       

        /// <summary>
        /// Releases the designer container when it exists, then lets the base form dispose its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// SuspendLayout and BeginInit are paired with ResumeLayout and EndInit at the end. Layout
        /// then runs once, and each NumericUpDown checks its Value only after both bounds are set,
        /// for example 60 against 10..4095.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditKVMForm));
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.KVMMEBxStateLabel = new System.Windows.Forms.Label();
            this.KvmStateComboBox = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.UserConsentLabel = new System.Windows.Forms.Label();
            this.numericUpDownOptInTimeout = new System.Windows.Forms.NumericUpDown();
            this.OptInTimeoutLabel = new System.Windows.Forms.Label();
            this.OptInCheckBox = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.rememberPasswordCheckBox = new System.Windows.Forms.CheckBox();
            this.passwordLabel = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.Monitor1RadioButton = new System.Windows.Forms.RadioButton();
            this.Monitor0RadiotButton = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.numericUpDownTCPSessionTimeout = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.passwordControl = new PasswordControl();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownOptInTimeout)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTCPSessionTimeout)).BeginInit();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cancelButton.Location = new System.Drawing.Point(255, 283);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 1002;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.okButton.Location = new System.Drawing.Point(336, 283);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 1003;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.KVMMEBxStateLabel);
            this.groupBox1.Controls.Add(this.KvmStateComboBox);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(405, 38);
            this.groupBox1.TabIndex = 1004;
            this.groupBox1.TabStop = false;
            // 
            // KVMMEBxStateLabel
            // 
            this.KVMMEBxStateLabel.AutoSize = true;
            this.KVMMEBxStateLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.KVMMEBxStateLabel.Location = new System.Drawing.Point(266, 14);
            this.KVMMEBxStateLabel.Name = "KVMMEBxStateLabel";
            this.KVMMEBxStateLabel.Size = new System.Drawing.Size(73, 13);
            this.KVMMEBxStateLabel.TabIndex = 2;
            this.KVMMEBxStateLabel.Text = "Mebx warning";
            this.KVMMEBxStateLabel.Visible = false;
            // 
            // KvmStateComboBox
            // 
            this.KvmStateComboBox.FormattingEnabled = true;
            this.KvmStateComboBox.Items.AddRange(new object[] {
            "Disabled",
            "Enabled - Redirection Port Only",
            "Enabled - Standard Port Only",
            "Enabled - Both Ports"});
            this.KvmStateComboBox.Location = new System.Drawing.Point(73, 11);
            this.KvmStateComboBox.Name = "KvmStateComboBox";
            this.KvmStateComboBox.Size = new System.Drawing.Size(187, 21);
            this.KvmStateComboBox.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "KVM State: ";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.UserConsentLabel);
            this.groupBox2.Controls.Add(this.numericUpDownOptInTimeout);
            this.groupBox2.Controls.Add(this.OptInTimeoutLabel);
            this.groupBox2.Controls.Add(this.OptInCheckBox);
            this.groupBox2.Location = new System.Drawing.Point(12, 121);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(405, 59);
            this.groupBox2.TabIndex = 1005;
            this.groupBox2.TabStop = false;
            // 
            // UserConsentLabel
            // 
            this.UserConsentLabel.AutoSize = true;
            this.UserConsentLabel.Location = new System.Drawing.Point(30, 33);
            this.UserConsentLabel.Name = "UserConsentLabel";
            this.UserConsentLabel.Size = new System.Drawing.Size(77, 13);
            this.UserConsentLabel.TabIndex = 4;
            this.UserConsentLabel.Text = "(User Consent)";
            // 
            // numericUpDownOptInTimeout
            // 
            this.numericUpDownOptInTimeout.Location = new System.Drawing.Point(281, 14);
            this.numericUpDownOptInTimeout.Maximum = new decimal(new int[] {
            4095,
            0,
            0,
            0});
            this.numericUpDownOptInTimeout.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDownOptInTimeout.Name = "numericUpDownOptInTimeout";
            this.numericUpDownOptInTimeout.Size = new System.Drawing.Size(52, 20);
            this.numericUpDownOptInTimeout.TabIndex = 3;
            this.numericUpDownOptInTimeout.Value = new decimal(new int[] {
            60,
            0,
            0,
            0});
            // 
            // OptInTimeoutLabel
            // 
            this.OptInTimeoutLabel.AutoSize = true;
            this.OptInTimeoutLabel.Location = new System.Drawing.Point(161, 16);
            this.OptInTimeoutLabel.Name = "OptInTimeoutLabel";
            this.OptInTimeoutLabel.Size = new System.Drawing.Size(111, 13);
            this.OptInTimeoutLabel.TabIndex = 1;
            this.OptInTimeoutLabel.Text = "Opt in Timeout (sec.): ";
            // 
            // OptInCheckBox
            // 
            this.OptInCheckBox.AutoSize = true;
            this.OptInCheckBox.Location = new System.Drawing.Point(13, 15);
            this.OptInCheckBox.Name = "OptInCheckBox";
            this.OptInCheckBox.Size = new System.Drawing.Size(91, 17);
            this.OptInCheckBox.TabIndex = 0;
            this.OptInCheckBox.Text = "Enable Opt In";
            this.OptInCheckBox.UseVisualStyleBackColor = true;
            this.OptInCheckBox.CheckedChanged += new System.EventHandler(this.OptInCheckBox_Checked);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.passwordControl);
            this.groupBox3.Controls.Add(this.rememberPasswordCheckBox);
            this.groupBox3.Controls.Add(this.passwordLabel);
            this.groupBox3.Location = new System.Drawing.Point(12, 50);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(405, 69);
            this.groupBox3.TabIndex = 1006;
            this.groupBox3.TabStop = false;
            // 
            // rememberPasswordCheckBox
            // 
            this.rememberPasswordCheckBox.AutoSize = true;
            this.rememberPasswordCheckBox.Checked = true;
            this.rememberPasswordCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rememberPasswordCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rememberPasswordCheckBox.Location = new System.Drawing.Point(146, 44);
            this.rememberPasswordCheckBox.Name = "rememberPasswordCheckBox";
            this.rememberPasswordCheckBox.Size = new System.Drawing.Size(126, 17);
            this.rememberPasswordCheckBox.TabIndex = 1009;
            this.rememberPasswordCheckBox.Text = "Remember Password";
            this.rememberPasswordCheckBox.UseVisualStyleBackColor = true;
            // 
            // passwordLabel
            // 
            this.passwordLabel.AutoSize = true;
            this.passwordLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.passwordLabel.Location = new System.Drawing.Point(10, 16);
            this.passwordLabel.Name = "passwordLabel";
            this.passwordLabel.Size = new System.Drawing.Size(124, 13);
            this.passwordLabel.TabIndex = 1007;
            this.passwordLabel.Text = "Standard Port Password:";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.Monitor1RadioButton);
            this.groupBox4.Controls.Add(this.Monitor0RadiotButton);
            this.groupBox4.Controls.Add(this.label3);
            this.groupBox4.Location = new System.Drawing.Point(12, 183);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(405, 36);
            this.groupBox4.TabIndex = 1007;
            this.groupBox4.TabStop = false;
            // 
            // Monitor1RadioButton
            // 
            this.Monitor1RadioButton.AutoSize = true;
            this.Monitor1RadioButton.Location = new System.Drawing.Point(243, 12);
            this.Monitor1RadioButton.Name = "Monitor1RadioButton";
            this.Monitor1RadioButton.Size = new System.Drawing.Size(76, 17);
            this.Monitor1RadioButton.TabIndex = 2;
            this.Monitor1RadioButton.TabStop = true;
            this.Monitor1RadioButton.Text = "Secondary";
            this.Monitor1RadioButton.UseVisualStyleBackColor = true;
            // 
            // Monitor0RadiotButton
            // 
            this.Monitor0RadiotButton.AutoSize = true;
            this.Monitor0RadiotButton.Location = new System.Drawing.Point(164, 12);
            this.Monitor0RadiotButton.Name = "Monitor0RadiotButton";
            this.Monitor0RadiotButton.Size = new System.Drawing.Size(59, 17);
            this.Monitor0RadiotButton.TabIndex = 1;
            this.Monitor0RadiotButton.TabStop = true;
            this.Monitor0RadiotButton.Text = "Primary";
            this.Monitor0RadiotButton.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 14);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(122, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Default Visable Monitor: ";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.numericUpDownTCPSessionTimeout);
            this.groupBox5.Controls.Add(this.label4);
            this.groupBox5.Location = new System.Drawing.Point(12, 220);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(405, 41);
            this.groupBox5.TabIndex = 1008;
            this.groupBox5.TabStop = false;
            // 
            // numericUpDownTCPSessionTimeout
            // 
            this.numericUpDownTCPSessionTimeout.Location = new System.Drawing.Point(167, 12);
            this.numericUpDownTCPSessionTimeout.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericUpDownTCPSessionTimeout.Name = "numericUpDownTCPSessionTimeout";
            this.numericUpDownTCPSessionTimeout.Size = new System.Drawing.Size(52, 20);
            this.numericUpDownTCPSessionTimeout.TabIndex = 2;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 14);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(143, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "TCP Session Timeout (min.): ";
            // 
            // passwordControl
            // 
            this.passwordControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.passwordControl.Hidden = true;
            this.passwordControl.HideText = "Hide";
            this.passwordControl.Location = new System.Drawing.Point(143, 14);
            this.passwordControl.Name = "passwordControl";
            this.passwordControl.PasswordChar = '●';
            this.passwordControl.Size = new System.Drawing.Size(243, 24);
            this.passwordControl.TabIndex = 1008;
            // 
            // EditKVMForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(423, 317);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "EditKVMForm";
            this.Text = "Edit KVM Settings Form";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownOptInTimeout)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTCPSessionTimeout)).EndInit();
            this.ResumeLayout(false);

        }
        
        // constructor to use if AmtSystem is available
        public EditKVMForm(AmtSystem System)
        {
            // Must be assigned before UpdateFields, which reads it.
            this.system = System;

            // Controls must exist before UpdateFields fills them.
            InitializeComponent();
            
            UpdateFields();

               
        }

        /// <summary>
        /// Copies the device values into the controls and writes nothing back. It runs at
        /// construction and again after a failed OK, so each control state it sets must be set on
        /// both branches.
        /// </summary>
        private void UpdateFields()
        {
            //get KVM State 
            AmtKVM.KVMStates state = system.KVM.KVMState.Value;
            // Only MEBxDisabled locks the combo; every other state goes through the default
            // branch.
            switch (state)
            {
                // When disabled in MEBx, the combo is locked on Disabled and the red label
                // explains why.
                case AmtKVM.KVMStates.MEBxDisabled:
                    KvmStateComboBox.SelectedItem = KvmStateComboBox.Items[(int)KvmStateComboBoxItems.DISABLED];
                    KVMMEBxStateLabel.ForeColor = System.Drawing.Color.Red;
                    KVMMEBxStateLabel.Text = "KVM is disabled in MEBx";
                    KVMMEBxStateLabel.Visible = true;
                    KvmStateComboBox.Enabled = false;
                    break;
                default:
                    // Unlocks the combo and hides the warning explicitly, so a repeat call undoes
                    // a lock set by an earlier one.
                    KvmStateComboBox.Enabled = true;
                    KVMMEBxStateLabel.Visible = false;

                    // States not listed here fall back to the Disabled entry.
                    if (state == AmtKVM.KVMStates.Disabled)
                        KvmStateComboBox.SelectedItem = KvmStateComboBox.Items[(int)KvmStateComboBoxItems.DISABLED];
                    else if (state == AmtKVM.KVMStates.EnabledForRedirection)
                        KvmStateComboBox.SelectedItem = KvmStateComboBox.Items[(int)KvmStateComboBoxItems.REDIR_ONLY];
                    else if (state == AmtKVM.KVMStates.EnabledFor5900)
                        KvmStateComboBox.SelectedItem = KvmStateComboBox.Items[(int)KvmStateComboBoxItems.STANDARD_ONLY];
                    else if (state == AmtKVM.KVMStates.EnabledForBoth)
                        KvmStateComboBox.SelectedItem = KvmStateComboBox.Items[(int)KvmStateComboBoxItems.BOTH];
                    else
                        KvmStateComboBox.SelectedItem = KvmStateComboBox.Items[(int)KvmStateComboBoxItems.DISABLED];

                    break;
            }

            //get opt in 
            // The timeout is loaded whether opt-in is on or not, because OK writes it back either
            // way. The device value must lie in 10..4095, the NumericUpDown range. Outside it,
            // setting Value throws ArgumentOutOfRangeException.
            ushort timeout = (ushort)system.KVM.KVMOptInTimeout;
            numericUpDownOptInTimeout.Value = timeout;
            if (system.KVM.KVMOptInRequired.Value)
            {
                // Setting Checked raises CheckedChanged, which is wired in InitializeComponent.
                // The explicit Enabled lines still matter because no event fires when the value
                // does not change.
                OptInCheckBox.Checked = true;
                numericUpDownOptInTimeout.Enabled = true;
                OptInTimeoutLabel.Enabled = true;
            }
            else
            {
                OptInCheckBox.Checked = false;
                numericUpDownOptInTimeout.Enabled = false;
                OptInTimeoutLabel.Enabled = false;
            }

            //Disable opt in and user consent label in client control mode
            if (system.UserConsent.CurrentControlMode.Value == AmtUserConsent.ControlModes.ClientControl)
            {
                // In client control mode the checkbox is locked. Its current state is still
                // written back by setOptIn on OK.
                OptInCheckBox.Enabled = false;
                UserConsentLabel.Enabled = false;
            }
            else
            {
                OptInCheckBox.Enabled = true;
                UserConsentLabel.Enabled = true;
            }

            //get default monitor
            ushort defaultMonitor = (ushort)system.KVM.KVMDefaultScreen;
            // Any nonzero screen number shows as Secondary.
            if (defaultMonitor == 0)
            {
                // Both radio buttons sit in groupBox4, so checking one clears the other and a
                // repeat call leaves no stale choice.
                Monitor0RadiotButton.Checked = true;
            }
            else
            {
                Monitor1RadioButton.Checked = true;
            }

            //get session timeout
            ushort sessionTimeout = system.KVM.KVMSessionTimeout.Value;
            // Must lie in 0..255, or setting Value throws ArgumentOutOfRangeException.
            numericUpDownTCPSessionTimeout.Value = sessionTimeout;

            //get KVM RFB password
            if(passwordControl.Text == String.Empty)
                passwordControl.Text = system.KVMRfbPassword;

        }
        
        /// <summary>
        /// Turns the combo selection into device writes. Disabled calls EnableKVMPort with Disabled
        /// only. Any enabled entry first calls EnableKVMPort with EnabledAndRunAsSet, then sets the
        /// redirection and 5900 port flags. It never returns false; its only feedback is the
        /// warning box.
        /// </summary>
        private bool setKVMState()
        {
            bool retValue = true;
            // Unknown stays as the value only when no branch below matches. The check after the
            // writes then always reports a mismatch.
            AmtKVM.KVMStates newState = AmtKVM.KVMStates.Unknown; //invalid

            // Both sides are typed object, so this compares references. It matches because
            // SelectedItem returns the same string instance held in Items.
            if (KvmStateComboBox.SelectedItem == KvmStateComboBox.Items[(int)KvmStateComboBoxItems.DISABLED])
            {
                // The port flags are not touched on this path, so they keep whatever values the
                // device had.
                system.KVM.EnableKVMPort(AmtKVM.EnabledStateValues.Disabled);
                newState = AmtKVM.KVMStates.Disabled;
            }
            else
            {
                system.KVM.EnableKVMPort(AmtKVM.EnabledStateValues.EnabledAndRunAsSet);
        
                if (KvmStateComboBox.SelectedItem == KvmStateComboBox.Items[(int)KvmStateComboBoxItems.REDIR_ONLY])
                {
                    system.KVM.KVMRedirectionPortEnabled = true;
                    system.KVM.KVMPort5900Enabled = false;
                    newState = AmtKVM.KVMStates.EnabledForRedirection;
                }
                else if(KvmStateComboBox.SelectedItem == KvmStateComboBox.Items[(int)KvmStateComboBoxItems.STANDARD_ONLY])
                {
                    system.KVM.KVMRedirectionPortEnabled = false;
                    system.KVM.KVMPort5900Enabled = true;
                    newState = AmtKVM.KVMStates.EnabledFor5900;
                }
                else if (KvmStateComboBox.SelectedItem == KvmStateComboBox.Items[(int)KvmStateComboBoxItems.BOTH])
                {
                    system.KVM.KVMRedirectionPortEnabled = true;
                    system.KVM.KVMPort5900Enabled = true;
                    newState = AmtKVM.KVMStates.EnabledForBoth;
                }
            }
            // Reads the state back after the port writes to see what the device accepted. A
            // mismatch only warns. retValue stays true, so this step never stops the dialog from
            // closing. A combo locked by MEBx changes nothing, so it is not checked.
            if (KvmStateComboBox.Enabled && system.KVM.KVMState != newState)
            {
                // The resource string gets the selected item text as {0} and line breaks as {1}
                // and {2}.
                string str = String.Format(Properties.Resources.EditKvmForm_ErrorStateChange, KvmStateComboBox.SelectedItem.ToString(), Environment.NewLine, Environment.NewLine); 
                // Owned by this form, so the warning stays in front of the dialog.
                MessageBox.Show(this, 
                                str, 
                                Properties.Resources.EditKvmForm, 
                                MessageBoxButtons.OK, 
                                MessageBoxIcon.Warning);
            }
            return retValue;
       }
        
        /// <summary>
        /// Writes the checkbox state to KVMOptInRequired. Any exception from the write is caught,
        /// reported in a warning and turned into false.
        /// </summary>
        private bool setOptIn()
        {
            bool retValue = true;            
            try
            {
                // Any state other than Checked, Indeterminate included, writes false.
                if (OptInCheckBox.CheckState == CheckState.Checked)
                { 
                    system.KVM.KVMOptInRequired = true;
                }
                else
                { 
                    system.KVM.KVMOptInRequired = false;
                }
            }
            catch (Exception)
            {
                MessageBox.Show(this,
                                Properties.Resources.EditKvmForm_ErrorOptIn,
                                Properties.Resources.EditKvmForm, 
                                MessageBoxButtons.OK, 
                                MessageBoxIcon.Warning);
                retValue = false;                           
            }
            return retValue;
        }

        /// <summary>
        /// Shares the EditKvmForm_ErrorTimeout message with setTCPSessionTimeOut, so the warning
        /// text alone does not tell which timeout failed.
        /// </summary>
        private bool setOptInTimeOut()
        {
            bool retValue = true;
            try
            {
                // The decimal-to-ushort cast drops any fraction. The 10..4095 range fits in
                // ushort.
                system.KVM.KVMOptInTimeout = (ushort)numericUpDownOptInTimeout.Value;
            }
            catch (Exception)
            {
                MessageBox.Show(this,
                                Properties.Resources.EditKvmForm_ErrorTimeout,
                                Properties.Resources.EditKvmForm,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                retValue = false;
            }
            return retValue;
        }

        /// <summary>
        /// Writes only 0 or 1. UpdateFields shows any nonzero screen as Secondary, so a device
        /// screen of 2 is written back as 1 when this write succeeds.
        /// </summary>
        private bool setDefaultMonitor()
        {
            bool retValue = true;
            try
            {
                // The radio buttons share groupBox4, so at most one is checked. If neither is
                // checked, nothing is written.
                if (Monitor0RadiotButton.Checked)
                {
                    system.KVM.KVMDefaultScreen = 0;
                }
                else if (Monitor1RadioButton.Checked)
                {
                    system.KVM.KVMDefaultScreen = 1;
                }
            }
            catch (Exception)
            {
                MessageBox.Show(this,
                                Properties.Resources.EditKvmForm_ErrorMonitor,
                                Properties.Resources.EditKvmForm,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                retValue = false;
            }
            return retValue;
        }

        /// <summary>
        /// Writes the session timeout. Like the other setters, it catches any exception, reports it
        /// in a warning and returns false.
        /// </summary>
        private bool setTCPSessionTimeOut()
        {
            bool retValue = true;
            try
            {
                // The 0..255 range fits in ushort, so the cast keeps the shown value.
                system.KVM.KVMSessionTimeout = (ushort)numericUpDownTCPSessionTimeout.Value;
            }
            catch (Exception)
            {
                MessageBox.Show(this,
                                Properties.Resources.EditKvmForm_ErrorTimeout,
                                Properties.Resources.EditKvmForm,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                retValue = false;
            }
            return retValue;
        }

        /// <summary>
        /// Refusal comes back as the bool from SetKVMRfbPassword. It leads to a warning and false,
        /// and the stored password is then left unchanged.
        /// </summary>
        private bool setRFBPassword()
        {
            // only change password if user entered a value (null is not allowed)
            if (passwordControl.Text.Length > 0)
            {
                // The new password is stored locally only after the device accepts it, and only
                // when Remember is checked.
                if (system.KVM.SetKVMRfbPassword(passwordControl.Text))
                {
                    if (rememberPasswordCheckBox.Checked)
                        system.KVMRfbPassword = passwordControl.Text;
                    // Counts as success whether or not the password was remembered.
                    return true;
                }

                // The resource takes the two line breaks as {0} and {1}.
                string str = String.Format(Properties.Resources.EditKvmForm_ErrorRFBPassword, Environment.NewLine, Environment.NewLine);    
                MessageBox.Show(this,
                                str,
                                Properties.Resources.EditKvmForm,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);

                return false;
            }
            // An empty box leaves the device password unchanged and counts as success.
            return true;
        }

        /// <summary>
        /// Every setter runs even after an earlier one fails, so one failure does not block the
        /// other settings. The password goes first.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            bool retValue = true;
            bool status = true;

            // wait cursor 
            this.Cursor = Cursors.WaitCursor;

            // is a valid rfb password value entered?
            status = setRFBPassword();
            // Copies status only while retValue is still true, so retValue ends as the AND of all
            // steps. For example, true, false, true gives false.
            if (retValue)
                retValue = status;
            
            status = setKVMState();
            if (retValue)
                retValue = status;

            status = setOptIn();
            if (retValue)
                retValue = status;

            // The timeout is written even when opt-in is unchecked and its field is disabled.
            status = setOptInTimeOut();
            if (retValue)
                retValue = status;
            
            status = setDefaultMonitor();
            if (retValue)
                retValue = status;

            status = setTCPSessionTimeOut();
            if (retValue)
                retValue = status;


            this.Cursor = Cursors.Default;
            // On any failure the dialog stays open. UpdateFields reloads the device values over
            // the user's edits. A non-empty typed password is kept, because it is only filled in
            // when the box is empty.
            if (retValue)
                Close();
            else
                UpdateFields(); // update Fields with real values
       }

        /// <summary>
        /// Keeps the timeout field and its label usable only while opt-in is checked.
        /// </summary>
        private void OptInCheckBox_Checked(object sender, EventArgs e)
        {
            // opt in
            if (OptInCheckBox.Checked)
            {
                numericUpDownOptInTimeout.Enabled = true;
                OptInTimeoutLabel.Enabled = true;
            } // no opt in
            else
            {
                // UpdateFields sets this same pair directly, so both places need to change
                // together if the rule changes.
                numericUpDownOptInTimeout.Enabled = false;
                OptInTimeoutLabel.Enabled = false;
            }        
        }
    }
}
