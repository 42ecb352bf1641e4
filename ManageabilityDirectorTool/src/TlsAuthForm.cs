/*
 * Edits a security template's local and network TLS authentication modes through five radio
 * buttons, where row i of modes is the pair that button i stands for. OK copies the checked
 * button's row into the template, and Cancel leaves the template untouched.
 */
using System;
using System.Windows.Forms;
using ManageabilityDirectorTool.Properties;

namespace ManageabilityDirectorTool
{
    /// <summary>
    /// Edits the TLS authentication of a security template: on the local interface and on the network.
    /// </summary>
    public partial class TlsAuthForm : Form
    {
        /// <summary>
        /// Column 0 is the local mode and column 1 the network one: row 1, for instance, is
        /// ClientAuthenticatesConsole locally with ConsoleAuthenticatesAgent on the network.
        /// </summary>
        private static readonly TlsAthenticationType[,] modes = {
            { TlsAthenticationType.None, TlsAthenticationType.None },
            { TlsAthenticationType.ClientAuthenticatesConsole, TlsAthenticationType.ConsoleAuthenticatesAgent },
            { TlsAthenticationType.Mutual, TlsAthenticationType.ConsoleAuthenticatesAgent },
            { TlsAthenticationType.ClientAuthenticatesConsole, TlsAthenticationType.Mutual },
            { TlsAthenticationType.Mutual, TlsAthenticationType.Mutual } };

        private SecurityTemplate template;
        private RadioButton[] buttons;

        public TlsAuthForm(SecurityTemplate template)
        {
            InitializeComponent();
            this.template = template;
            buttons = new RadioButton[] { passwordRadioButton, tlsRadioButton, localMutualRadioButton, networkMutualRadioButton, mutualRadioButton };
            string[] texts = { Resources.PasswordSecurity, Resources.TLSSecurityConsoleAgentAuthentication, Resources.TLSSecurityConsoleAuthentication, Resources.TLSSecurityAgentAuthentication, Resources.TLSSecurity };
            for (int i = 0; i < buttons.Length; i++)
            {
                buttons[i].Text = texts[i];
                // Button 0 is checked first, so it stays checked when no row matches the template;
                // a later match checks its own button, which unchecks the rest of the group.
                buttons[i].Checked = i == 0 || (template.TlsAthenticationLocal == modes[i, 0] && template.TlsAthenticationRemote == modes[i, 1]);
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            int i = Array.FindIndex(buttons, b => b.Checked);
            template.TlsAthenticationLocal = modes[i, 0];
            template.TlsAthenticationRemote = modes[i, 1];
        }
    }
}
