/*
 * Dialog that collects a host, an HTTP port, a SOCKS port and an IP-family option, restoring the
 * last values from application settings when it loads and saving them when OK is pressed. Typing a
 * literal IP address locks the family radio buttons to that address's family. On OK, a literal
 * address is stored in IPAddress at once. A host name with a forced family is instead resolved
 * asynchronously behind a wait window. The DNS callback is marshalled back to the UI thread, where
 * it picks a matching address and either closes the dialog with OK or re-enables the inputs.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ManageabilityStack;

namespace ManageabilityControls
{
    public class AddMpsForm : Form
    {
        /// <summary>
        /// Wait window shown while a DNS lookup is pending; the lookup callback closes it before
        /// reporting any result.
        /// </summary>
        private WaitForm _ResolveForm;
        /// <summary>
        /// Handle returned by BeginGetHostEntry for the lookup started from the OK handler.
        /// </summary>
        private IAsyncResult _DnsLookupAsyncResult;
        /// <summary>
        /// This nested delegate shadows the name AsyncCallback inside the class, so the code writes
        /// System.AsyncCallback in full wherever it means the framework type.
        /// </summary>
        private delegate void AsyncCallback(IAsyncResult ar);
        /// <summary>
        /// Lets ReenableButtons call itself through Invoke when it is reached off the UI thread.
        /// </summary>
        private delegate void ReenableButtonsCallback();
        /// <summary>
        /// Set by the OK handler for a literal address or by the DNS callback for a resolved one;
        /// with the default option and a host name it keeps whatever the caller assigned.
        /// </summary>
        private System.Net.IPAddress _IPAddress;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddMpsForm));
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.useDefaultRadioButton = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.hostnameTextBox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.socksNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.forceIPv6RadioButton = new System.Windows.Forms.RadioButton();
            this.httpNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.forceIPv4RadioButton = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.socksNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.httpNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.useDefaultRadioButton);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.hostnameTextBox);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.socksNumericUpDown);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.forceIPv6RadioButton);
            this.groupBox1.Controls.Add(this.httpNumericUpDown);
            this.groupBox1.Controls.Add(this.forceIPv4RadioButton);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // useDefaultRadioButton
            // 
            resources.ApplyResources(this.useDefaultRadioButton, "useDefaultRadioButton");
            this.useDefaultRadioButton.Checked = true;
            this.useDefaultRadioButton.Name = "useDefaultRadioButton";
            this.useDefaultRadioButton.TabStop = true;
            this.useDefaultRadioButton.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // hostnameTextBox
            // 
            resources.ApplyResources(this.hostnameTextBox, "hostnameTextBox");
            this.hostnameTextBox.Name = "hostnameTextBox";
            this.hostnameTextBox.TextChanged += new System.EventHandler(this.hostnameTextBox_TextChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // socksNumericUpDown
            // 
            resources.ApplyResources(this.socksNumericUpDown, "socksNumericUpDown");
            this.socksNumericUpDown.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.socksNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.socksNumericUpDown.Name = "socksNumericUpDown";
            this.socksNumericUpDown.Value = new decimal(new int[] {
            4331,
            0,
            0,
            0});
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // forceIPv6RadioButton
            // 
            resources.ApplyResources(this.forceIPv6RadioButton, "forceIPv6RadioButton");
            this.forceIPv6RadioButton.Name = "forceIPv6RadioButton";
            this.forceIPv6RadioButton.UseVisualStyleBackColor = true;
            // 
            // httpNumericUpDown
            // 
            resources.ApplyResources(this.httpNumericUpDown, "httpNumericUpDown");
            this.httpNumericUpDown.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.httpNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.httpNumericUpDown.Name = "httpNumericUpDown";
            this.httpNumericUpDown.Value = new decimal(new int[] {
            8080,
            0,
            0,
            0});
            // 
            // forceIPv4RadioButton
            // 
            resources.ApplyResources(this.forceIPv4RadioButton, "forceIPv4RadioButton");
            this.forceIPv4RadioButton.Name = "forceIPv4RadioButton";
            this.forceIPv4RadioButton.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Image = global::ManageabilityControls.Properties.Resources.MPS;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // AddMpsForm
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddMpsForm";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.AddMpsForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.socksNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.httpNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox hostnameTextBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown socksNumericUpDown;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown httpNumericUpDown;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.RadioButton useDefaultRadioButton;
        private System.Windows.Forms.RadioButton forceIPv6RadioButton;
        private System.Windows.Forms.RadioButton forceIPv4RadioButton;

        public AddMpsForm()
        {
            InitializeComponent();
        }

        public string Hostname
        {
            get { return hostnameTextBox.Text.Trim(); }
        }

        public ushort HttpPort
        {
            // The cast from decimal cannot overflow, because both port controls are limited to 1
            // through 65535.
            get { return (ushort)httpNumericUpDown.Value; }
        }

        public ushort SocksPort
        {
            get { return (ushort)socksNumericUpDown.Value; }
        }

        public System.Net.IPAddress IPAddress
        {
            get { return _IPAddress; }
            set { _IPAddress = value; }
        }

        public ForceIPOption ForceIPOption
        {
            // Exactly one radio button is expected to be checked; if none is, the getter throws
            // instead of guessing.
            get
            {
                if (useDefaultRadioButton.Checked)
                    return ForceIPOption.No;
                else if (forceIPv4RadioButton.Checked)
                    return ForceIPOption.v4;
                else if (forceIPv6RadioButton.Checked)
                    return ForceIPOption.v6;
                else
                    throw new System.ApplicationException();
            }
            set
            {
                // Any value other than the three handled ones leaves the current selection
                // untouched.
                switch (value)
                {
                    case ManageabilityStack.ForceIPOption.No:
                        useDefaultRadioButton.Checked = true;
                        break;
                    case ManageabilityStack.ForceIPOption.v4:
                        forceIPv4RadioButton.Checked = true;
                        break;
                    case ManageabilityStack.ForceIPOption.v6:
                        forceIPv6RadioButton.Checked = true;
                        break;
                }
            }
        }

        private void AddMpsForm_Load(object sender, EventArgs e)
        {
            // Setting Text raises TextChanged, which re-runs UpdateInfo. A ForceIPOption set before
            // the form loads is kept unless the host is a literal address.
            hostnameTextBox.Text = global::ManageabilityControls.Properties.Settings.Default.MpsHost;
            // NumericUpDown throws if a saved port lies outside its 1 to 65535 range.
            httpNumericUpDown.Value = global::ManageabilityControls.Properties.Settings.Default.MpsHttpPort;
            socksNumericUpDown.Value = global::ManageabilityControls.Properties.Settings.Default.MpsSocksPort;

            // Called explicitly because assigning Text raises TextChanged only when the text
            // actually changes, for example not when the saved host is empty.
            UpdateInfo();
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // Settings are saved before any lookup, so the entered values persist even if
            // resolution later fails.
            global::ManageabilityControls.Properties.Settings.Default.MpsHost = Hostname;
            global::ManageabilityControls.Properties.Settings.Default.MpsHttpPort = HttpPort;
            global::ManageabilityControls.Properties.Settings.Default.MpsSocksPort = SocksPort;
            global::ManageabilityControls.Properties.Settings.Default.Save();

            // The inputs are frozen so Hostname and the ports cannot change while a lookup is in
            // flight; the failure path re-enables them.
            okButton.Enabled = false;
            cancelButton.Enabled = false;
            hostnameTextBox.Enabled = false;
            httpNumericUpDown.Enabled = false;
            socksNumericUpDown.Enabled = false;

            System.Net.IPAddress addr;
            bool isIP = System.Net.IPAddress.TryParse(Hostname, out addr);
            // A literal address needs no lookup and closes the dialog at once, since assigning
            // DialogResult closes a modal form.
            if (isIP)
            {
                IPAddress = addr;
                DialogResult = DialogResult.OK;
            }
            else
            {
                // Only a forced family requires resolving the name now, so that an address of that
                // family can be chosen; the dialog stays open until the callback decides.
                if (forceIPv4RadioButton.Checked || forceIPv6RadioButton.Checked)
                {
                    _ResolveForm = new WaitForm(this, "Resolving DNS...");
                    _ResolveForm.Owner = this;
                    _ResolveForm.Show(this);
                    _DnsLookupAsyncResult = System.Net.Dns.BeginGetHostEntry(Hostname, new System.AsyncCallback(this.GetHostAddressesCallback), null);
                }
                else
                {
                    // With the default option the host name is returned unresolved.
                    DialogResult = DialogResult.OK;
                }
            }
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void UpdateInfo()
        {
            // Writing the trimmed text back strips leading and trailing spaces as soon as they are
            // typed.
            hostnameTextBox.Text = hostnameTextBox.Text.Trim();
            // Infers the previous state from the previous call, which disabled the options only
            // when the old text was a literal address.
            bool wasIPAddress = !useDefaultRadioButton.Enabled;
            System.Net.IPAddress address;
            bool isIPAddress = System.Net.IPAddress.TryParse(Hostname, out address);
            // A literal address fixes the family, so the options are locked and the matching one
            // is checked. Once the host is no longer one, the default option comes back; a host
            // name keeps the chosen option.
            forceIPv4RadioButton.Enabled = !isIPAddress;
            forceIPv6RadioButton.Enabled = !isIPAddress;
            useDefaultRadioButton.Enabled = !isIPAddress;
            if (isIPAddress)
            {
                if (address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                    forceIPv4RadioButton.Checked = true;
                else if (address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6)
                    forceIPv6RadioButton.Checked = true;
            }
            else if (wasIPAddress)
            {
                useDefaultRadioButton.Checked = true;
            }

            // activate buttons
            okButton.Enabled = Hostname.Length > 0;
        }

        private void hostnameTextBox_TextChanged(object sender, EventArgs e)
        {
            UpdateInfo();
        }


        //Reactivate buttons after resolve-host failure
        private void ReenableButtons()
        {
            // Invoke blocks the calling thread until the UI thread has run the re-enabling branch.
            if (this.InvokeRequired)
            {
                this.Invoke(new ReenableButtonsCallback(ReenableButtons));
            }
            else
            {
                okButton.Enabled = true;
                cancelButton.Enabled = true;
                hostnameTextBox.Enabled = true;
                httpNumericUpDown.Enabled = true;
                socksNumericUpDown.Enabled = true;
            }
        }

        private void GetHostAddressesCallback(System.IAsyncResult ar)
        {
            // The lookup completes on a worker thread; BeginInvoke re-posts this same method to
            // the UI thread, so controls, message boxes and DialogResult are touched only there.
            if (InvokeRequired) { BeginInvoke(new System.AsyncCallback(GetHostAddressesCallback), ar); return; }
            if (ar.IsCompleted)
            {
                _ResolveForm.Close();

                int matchCount = 0;
                try
                {
                    // EndGetHostEntry throws if the name cannot be resolved; the empty catch
                    // leaves matchCount at zero so that the failure message below is shown.
                    System.Net.IPHostEntry hostEntry = System.Net.Dns.EndGetHostEntry(ar);
                    // Only addresses of the forced family count. For example, with IPv4 forced, a
                    // result holding one IPv4 and one IPv6 address gives matchCount 1.
                    foreach (System.Net.IPAddress addr in hostEntry.AddressList)
                    {
                        if (addr.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork && this.forceIPv4RadioButton.Checked)
                        {
                            if (this.forceIPv4RadioButton.Checked)
                            {
                                this.IPAddress = addr;
                                ++matchCount;
                            }
                        }
                        else if (addr.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6 && this.forceIPv6RadioButton.Checked)
                        {
                            if (this.forceIPv6RadioButton.Checked)
                            {
                                this.IPAddress = addr;
                                ++matchCount;
                            }
                        }
                    }
                }
                catch (System.Exception)
                {
                }

                // The message names the family from the checked option, and the inputs are
                // re-enabled so the user can edit the host or change the option without reopening
                // the dialog.
                if (matchCount == 0)
                {
                    MessageBox.Show("The hostname could not be resolved to an IPv" +
                                    (forceIPv4RadioButton.Checked ? "4" : "6") +
                                    " address.\nEither fix the hostname or choose a different 'force IP' option.",
                                    "Dns Error", MessageBoxButtons.OK);
                    ReenableButtons();
                }
                else if (matchCount == 1)
                {
                    DialogResult = DialogResult.OK;
                }
                else if (matchCount > 1)
                {
                    // Several matches still close the dialog with OK after the warning.
                    MessageBox.Show("Multiple matching IP Addresses found. Using the 1st one only.", "Warning", MessageBoxButtons.OK);
                    DialogResult = DialogResult.OK;
                }
            }
        }

    }
}
