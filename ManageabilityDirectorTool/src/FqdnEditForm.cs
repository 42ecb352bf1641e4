/*
 * Loads the template's TrustedFqdnCN into the text box, one name a line, and on OK writes back the
 * trimmed, non-blank lines, but only once every one of them passes as a DNS host name.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ManageabilityDirectorTool
{
    /// <summary>
    /// Edits the trusted FQDN list of a security template: one domain name a line.
    /// </summary>
    public partial class FqdnEditForm : Form
    {
        private SecurityTemplate template;

        public FqdnEditForm(SecurityTemplate template)
        {
            InitializeComponent();
            this.template = template;
            // A null list leaves the box empty.
            if (template.TrustedFqdnCN != null) fqdnTextBox.Lines = template.TrustedFqdnCN;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            List<string> names = new List<string>();
            foreach (string line in fqdnTextBox.Lines)
            {
                string name = line.Trim();
                if (name.Length == 0) continue;
                if (Uri.CheckHostName(name) != UriHostNameType.Dns)
                {
                    MessageBox.Show(this, name + " is not a domain name.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // Returns before anything is stored, so one bad line leaves the template
                    // unchanged.
                    return;
                }
                names.Add(name);
            }
            // No names are stored as null, not as an empty array.
            template.TrustedFqdnCN = names.Count == 0 ? null : names.ToArray();
            DialogResult = DialogResult.OK;
        }
    }
}
