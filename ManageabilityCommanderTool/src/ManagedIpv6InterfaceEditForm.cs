/*
 * Edits the IPv6 settings of one network port of a managed system. The constructor stores the
 * system and the port's settings object, which every handler then reads. Load fills the controls
 * from both, and the check box and combo box handlers keep each control enabled only when it
 * applies. The text handler rewrites the manual interface ID as lowercase hexadecimal. OK checks
 * the input, turns IPv6 on or off, writes the edited fields back into the settings object and
 * sends it with the DHCPv6 timeout. Both properties must be set before the form loads, because
 * Load dereferences them.
 */
using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Diagnostics;
using System.Net;
using ManageabilityStack;


namespace ManageabilityCommanderTool
{
    public partial class ManagedIpv6InterfaceEditForm : Form
    {
        /// <summary>
        /// The system that Load reads from and that OK writes to.
        /// </summary>
        AmtSystem _computer;
        /// <summary>
        /// The port's settings object. OK changes it in place before sending it, so the caller sees
        /// the edits even when a later step fails.
        /// </summary>
        IPv6PortSettings _ipv6PortSettings;


        /// <summary>
        /// Leaves both fields null, so Computer and IPv6PortSettings must be assigned before the
        /// form is shown.
        /// </summary>
        public ManagedIpv6InterfaceEditForm()
        {
            InitializeComponent();
        }


        public ManagedIpv6InterfaceEditForm(AmtSystem computer, IPv6PortSettings ipv6PortSettigns)
        {
            Computer = computer;
            IPv6PortSettings = ipv6PortSettigns;
           
            InitializeComponent();
        }


        public AmtSystem Computer
        {
            set
            {
                _computer = value;
            }

            get
            {
                return _computer;
            }
        }


        public IPv6PortSettings IPv6PortSettings
        {
            set
            {
                _ipv6PortSettings = value;
            }
            get
            {
                return _ipv6PortSettings;
            }
        }


        private void ManagedIpv6InterfaceEditForm_Load(object sender, EventArgs e)
        {
            if (Owner != null)
            {
                Icon = Owner.Icon;
            }

            // The check box state comes from the system, not from the settings object. The
            // designer checks the box, so CheckedChanged fires here only when IPv6 is off, and
            // then it disables the other inputs.
            ipv6EnableCheckBox.Checked = Computer.Network.IsIpv6Enabled(IPv6PortSettings.InstanceID);
            // Adds the port name to the caption, giving "Enable IPv6 on " followed by the
            // InstanceID.
            ipv6EnableCheckBox.Text += string.Format(" on {0}", IPv6PortSettings.InstanceID);

            // The enum name is matched against the items "Random", "IntelID" and "Manual".
            // Changing the selection fires SelectedIndexChanged, which sets whether the manual box
            // is enabled.
            ipv6IntfIdComboBox.SelectedItem = IPv6PortSettings.InterfaceID.ToString();
            // This fires TextChanged, which normalizes the text. For example, "0000ABCD" is shown
            // as "abcd".
            ipv6IntfIdManualTextBox.Text = IPv6PortSettings.ManualInterfaceID;

            // The value must lie in the designer range of 0 to 65535, or NumericUpDown throws.
            ipv6Dhcpv6TimeoutNumericUpDown.Value = Computer.Info.GetDHCPv6ConfigurationTimeout();

            //No IPv6 static address on port 1
            if (String.Compare(IPv6PortSettings.InstanceID, "Intel(r) AMT Ethernet Port 1", true) == 0)
            {
                // The static boxes stay empty and disabled for this port. CheckedChanged repeats
                // the same case-insensitive test, so enabling IPv6 does not turn them on.
                ipv6StaticAddrTextBox.Enabled = false;
                ipv6StaticPrimDnsTextBox.Enabled = false;
                ipv6StaticSecDnsTextBox.Enabled = false;
                ipv6StaticRouterTextBox.Enabled = false;
            }
            else
            {
                // The static boxes are filled only when the port currently reports a manually
                // configured address. The values come from the settings object's static fields,
                // not from the matching entry.
                foreach(IPv6PortSettings.AddressInfo ainfo in IPv6PortSettings.CurrentAddressInfo)
                {
                    if (ainfo.Type == IPv6PortSettings.AddressType.ManuallyConfiguredAddress)
                    {
                        ipv6StaticAddrTextBox.Text = IPv6PortSettings.IPv6Address.ToString();
                        ipv6StaticPrimDnsTextBox.Text = IPv6PortSettings.PrimaryDNS.ToString();
                        ipv6StaticSecDnsTextBox.Text = IPv6PortSettings.SecondaryDNS.ToString();
                        ipv6StaticRouterTextBox.Text = IPv6PortSettings.DefaultRouter.ToString();
                        break;
                    }
                }

            }
        }


        private void ipv6EnableCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Enabling restores each control by the same rules Load uses. Disabling turns every
            // input off.
            if (ipv6EnableCheckBox.Checked)
            {
                ipv6IntfIdComboBox.Enabled = true;
                // An empty selection casts to null, compares as unequal and leaves the manual box
                // disabled.
                if (String.Compare((string)ipv6IntfIdComboBox.SelectedItem,
                                    IPv6PortSettings.InterfaceIDType.Manual.ToString(), true) == 0)
                {
                    ipv6IntfIdManualTextBox.Enabled = true;
                }
                else
                {
                    ipv6IntfIdManualTextBox.Enabled = false;
                }
                ipv6Dhcpv6TimeoutNumericUpDown.Enabled = true;
                if (String.Compare(IPv6PortSettings.InstanceID, "Intel(r) AMT Ethernet Port 1", true) != 0)
                {
                    ipv6StaticAddrTextBox.Enabled = true;
                    ipv6StaticPrimDnsTextBox.Enabled = true;
                    ipv6StaticSecDnsTextBox.Enabled = true;
                    ipv6StaticRouterTextBox.Enabled = true;
                }
            }
            else
            {
                ipv6IntfIdComboBox.Enabled = false;
                ipv6IntfIdManualTextBox.Enabled = false;
                ipv6Dhcpv6TimeoutNumericUpDown.Enabled = false;
                ipv6StaticAddrTextBox.Enabled = false;
                ipv6StaticPrimDnsTextBox.Enabled = false;
                ipv6StaticSecDnsTextBox.Enabled = false;
                ipv6StaticRouterTextBox.Enabled = false;
            }
        }


        private void ipv6IntfIdComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // While IPv6 is off the manual box stays disabled, as the check box left it.
            if (ipv6EnableCheckBox.Checked && String.Compare((string)ipv6IntfIdComboBox.SelectedItem,
                                  IPv6PortSettings.InterfaceIDType.Manual.ToString(), true) == 0)
            {
                    ipv6IntfIdManualTextBox.Enabled = true;
            }
            else
            {
                ipv6IntfIdManualTextBox.Enabled = false;
             }
        }


        private void ipv6IntfIdManualTextBox_TextChanged(object sender, EventArgs e)
        {
            // Stays 0 when no hex digits are found, so clearing the box or typing "zz" shows "0".
            uint value = 0;

            // Matches the first run of hex digits in the text.
            Regex reg = new Regex("[0-9a-fA-F]+"); // base 16

            try
            {
                // HexNumber accepts hex digits with surrounding white space, but no "0x" prefix or
                // sign.
                value = UInt32.Parse(ipv6IntfIdManualTextBox.Text, System.Globalization.NumberStyles.HexNumber);
            }
            catch (ArgumentNullException)
            {
                ipv6IntfIdManualTextBox.Text = String.Format("{0:x}", value);
                return;
            }
            catch (FormatException)
            {
                // Keeps the first run of digits. For example, "12g4" becomes "12".
                Match m = reg.Match(ipv6IntfIdManualTextBox.Text);

                if (m.Success)
                {
                    value = UInt32.Parse(m.Value, System.Globalization.NumberStyles.HexNumber);
                }
            }
            catch (Exception)
            {
                // Overflow lands here and leaves the text as typed. MaxLength 8 limits typing and
                // pasting, but not the value Load assigns; OK reports such a value.
                return;
            }

            // The value is written in lowercase without leading zeros, so "00ff" becomes "ff".
            // This fires TextChanged again, which produces the same string, and the edits stop
            // there.
            ipv6IntfIdManualTextBox.Text = String.Format("{0:x}", value);
        }


        private void okButton_Click(object sender, EventArgs e)
        {
            AmtCallStatus status = AmtCallStatus.Success;

            // An interface ID that does not fit in eight hex digits, as a stored one may not, is
            // reported before anything is written.
            uint manualInterfaceId;
            // The check applies only while IPv6 is checked. When it is unchecked, the method
            // returns before manualInterfaceId is used.
            if (!UInt32.TryParse(ipv6IntfIdManualTextBox.Text, System.Globalization.NumberStyles.HexNumber, null, out manualInterfaceId) && ipv6EnableCheckBox.Checked)
            {
                MessageBox.Show(this, "The manual interface ID must be a hexadecimal number of up to eight digits.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // This condition is the same one that decides whether the method disconnects later.
            // Without ForceIP, the user is asked first and the system is disconnected after the
            // writes.
            if (Computer.HostNameIdentity.ForceIPOption != ForceIPOption.ForceIP)
            {
                DialogResult result;
                result = MessageBox.Show("Any changes will force a disconnect from the system. Would you like to continue?", Text, MessageBoxButtons.YesNo,
                                             MessageBoxIcon.Question);
                if (result == DialogResult.No)
                {
                    return;
                }
            }
            
            // Set the Ipv6 settings
            status = Computer.Network.EnableIpv6(IPv6PortSettings.InstanceID, ipv6EnableCheckBox.Checked);
            // A failure here closes the dialog with Cancel, and no other setting is written.
            if (status != AmtCallStatus.Success)
            {
                Utils.ErrorMessageBox(this, "EnableIpv6", status);
                DialogResult = DialogResult.Cancel;
                Close();
                return;
            }
            
            // Turning IPv6 off writes nothing beyond EnableIpv6.
            if (ipv6EnableCheckBox.Checked == false)
            {
                if (Computer.HostNameIdentity.ForceIPOption != ForceIPOption.ForceIP)
                {
                    Computer.Disconnect();
                }
                DialogResult = DialogResult.OK;
                Close();
                return;
            }
            
            // The combo box items are exactly the names used to parse the selection back into
            // InterfaceIDType.
            IPv6PortSettings.InterfaceID = 
                (IPv6PortSettings.InterfaceIDType)Enum.Parse(typeof(IPv6PortSettings.InterfaceIDType),
                (string)ipv6IntfIdComboBox.SelectedItem);
            // Stored as eight uppercase digits, unlike the lowercase shown in the box. For
            // example, "ff" is stored as "000000FF".
            IPv6PortSettings.ManualInterfaceID = String.Format("{0:X8}", manualInterfaceId);
            try
            {
                // An empty entry is sent as "::". One that does not parse is reported, and the
                // dialog stays open with nothing more written.
                if (String.IsNullOrEmpty(ipv6StaticAddrTextBox.Text))
                {
                    IPv6PortSettings.IPv6Address = IPAddress.Parse("::");
                }
                else
                {
                    IPv6PortSettings.IPv6Address = IPAddress.Parse(ipv6StaticAddrTextBox.Text);
                }
            }
            catch (Exception exception)
            {
                Debug.Print("EXCEPTION: {0} (type {1})", exception.Message, exception.GetType());
                Debug.Print("EXCEPTION STACK: {0}", exception.StackTrace);
                MessageBox.Show(this, "The static address is not a valid IPv6 address.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                // EnableIpv6 has already been sent at this point, but the settings object reaches
                // the system only through SetIpv6Settings below.
                return;
            }

            try
            {
                if (String.IsNullOrEmpty(ipv6StaticPrimDnsTextBox.Text))
                {
                    IPv6PortSettings.PrimaryDNS = IPAddress.Parse("::");
                }
                else
                {
                    IPv6PortSettings.PrimaryDNS = IPAddress.Parse(ipv6StaticPrimDnsTextBox.Text);
                }
            }
            catch (Exception exception)
            {
                Debug.Print("EXCEPTION: {0} (type {1})", exception.Message, exception.GetType());
                Debug.Print("EXCEPTION STACK: {0}", exception.StackTrace);
                MessageBox.Show(this, "The preferred DNS is not a valid IPv6 address.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            try
            {
                if (String.IsNullOrEmpty(ipv6StaticSecDnsTextBox.Text))
                {
                    IPv6PortSettings.SecondaryDNS = IPAddress.Parse("::");
                }
                else
                {
                    IPv6PortSettings.SecondaryDNS = IPAddress.Parse(ipv6StaticSecDnsTextBox.Text);
                }
            }
            catch (Exception exception)
            {
                Debug.Print("EXCEPTION: {0} (type {1})", exception.Message, exception.GetType());
                Debug.Print("EXCEPTION STACK: {0}", exception.StackTrace);
                MessageBox.Show(this, "The alternate DNS is not a valid IPv6 address.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            try
            {
                if (String.IsNullOrEmpty(ipv6StaticRouterTextBox.Text))
                {
                    IPv6PortSettings.DefaultRouter = IPAddress.Parse("::");
                }
                else
                {
                    IPv6PortSettings.DefaultRouter = IPAddress.Parse(ipv6StaticRouterTextBox.Text);
                }
            }
            catch (Exception exception)
            {
                Debug.Print("EXCEPTION: {0} (type {1})", exception.Message, exception.GetType());
                Debug.Print("EXCEPTION STACK: {0}", exception.StackTrace);
                MessageBox.Show(this, "The gateway address is not a valid IPv6 address.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // The control allows 0 to 65535 with no decimals, so the value fits UInt16.
            status = Computer.Info.SetDHCPv6ConfigurationTimeout((UInt16)ipv6Dhcpv6TimeoutNumericUpDown.Value);
            // A failure here is reported, but the remaining settings are still sent.
            if (status != AmtCallStatus.Success)
            {
                Utils.ErrorMessageBox(this, "SetDHCPv6ConfigurationTimeout", status);
            }

            status = Computer.Network.SetIpv6Settings(IPv6PortSettings);
            if (status != AmtCallStatus.Success)
            {
                // The dialog still closes with OK after this error, and a disconnect may still
                // follow.
                Utils.ErrorMessageBox(this, "SetIpv6Settings", status);
            }
            if (Computer.HostNameIdentity.ForceIPOption != ForceIPOption.ForceIP)
            {
                Computer.Disconnect();
            }

            DialogResult = DialogResult.OK;
            Close();
        }


        private void cancelButton_Click(object sender, EventArgs e)
        {
            // The designer also gives this button DialogResult.Cancel and makes it the form's
            // CancelButton, so Escape closes the dialog the same way.
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
