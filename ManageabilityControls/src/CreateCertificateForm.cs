/*
 * Collects subject fields, a key size and a signature digest, then produces an X509Certificate2
 * through CertificateOperations. A null RootCertificate puts the dialog in self-signed root mode;
 * otherwise the given certificate issues the new one. Load trims the type list to fit the mode,
 * and UpdateInfo turns the trackbar position into the keysize field that generateButton_Click
 * reads. The result is left in Certificate and DialogResult is set to OK; TrustedRoot reports the
 * checkbox.
 */
using System;
using System.Windows.Forms;
using ManageabilityStack;
using System.Security.Cryptography.X509Certificates;


namespace ManageabilityControls
{
    public partial class CreateCertificateForm : Form
    {
        /// <summary>
        /// Load calls UpdateInfo, which overwrites this before the user can generate, so 512 is
        /// never the size passed on.
        /// </summary>
        private int keysize = 512;
        /// <summary>
        /// Must be set before the form loads, because Load copies it into digestComboBox.Enabled
        /// only once. When false, generation uses sha1WithRSAEncryption whatever the digest list
        /// shows.
        /// </summary>
        public bool SHA2Support
        {
            get
            {
                return sha2Support;
            }
            set
            {
                sha2Support = value;
            }
        }
        private bool sha2Support;
        public X509Certificate2 RootCertificate;
        public X509Certificate2 Certificate;

        /// <summary>
        /// Passing null selects root mode; any other certificate becomes the issuer for the new
        /// certificate.
        /// </summary>
        public CreateCertificateForm(X509Certificate2 RootCertificate)
        {
            InitializeComponent();
            this.RootCertificate = RootCertificate;
        }

        /// <summary>
        /// In issuing mode the checkbox is hidden but keeps its designer default of checked.
        /// </summary>
        public bool TrustedRoot()
        {
            return trustedCertCheckBox.Checked;
        }

        private void CreateCertificateForm_Load(object sender, EventArgs e)
        {
            if (Owner != null)
                Icon = Owner.Icon;
            UpdateInfo();
            if (RootCertificate == null)
            {
                //we are in root certificate mode               
                while(certTypeComboBox.Items.Count>1)
                { //clear out every item and just use "Root"
                    // Only item 0 is kept, so the list holds a single root entry.
                    certTypeComboBox.Items.RemoveAt(1);
                }
                certTypeComboBox.Enabled = false;
                // Going from -1 to 0 raises SelectedIndexChanged, which writes the sub-CA sample
                // name. The next line must come after this so the root sample name replaces it.
                certTypeComboBox.SelectedIndex = 0;
                commonNameTextBox.Text = Properties.Resources.SampleRootCertificate;
            }
            else
            {
                //we are not in root certificate mode. remove root item
                certTypeComboBox.Items.RemoveAt(0);
                // After the root entry is removed, index 0 is the sub-CA entry, matching the
                // SUB_CA branch in generateButton_Click.
                certTypeComboBox.SelectedIndex = 0;
                commonNameTextBox.Text = Properties.Resources.SampleSubCaCertificate;
                trustedCertCheckBox.Visible = false;
                this.Height -= certTypeComboBox.Height;
            }
            // Runs again now that an index is selected. The first call ran with SelectedIndex at
            // -1.
            UpdateInfo();
            digestComboBox.Enabled = sha2Support;
            digestComboBox.SelectedIndex = 0;
        }

        private void keySizeActiveTrackBar_Scroll(object sender, EventArgs e)
        {
            UpdateInfo();
        }

        private void UpdateInfo()
        {
            // Root mode and indices 0, 3 and 4 (sub-CA, code signing and email once the root entry
            // is gone) force the trackbar to 2 and lock it. For example, choosing code signing
            // always yields 2048.
            if ((RootCertificate == null) ||
                (certTypeComboBox.SelectedIndex == 0) ||
                (certTypeComboBox.SelectedIndex == 3) ||
                (certTypeComboBox.SelectedIndex == 4))
            {
                keySizeActiveTrackBar.Value = 2;
                keySizeActiveTrackBar.Enabled = false;
                keySizeLabel.Enabled = false;
            }
            else
            {
                keySizeActiveTrackBar.Enabled = true;
                keySizeLabel.Enabled = true;
            }

            // The designer range is 0 to 2, so every position hits one case: 0 gives 1024, 1 gives
            // 1536 and 2 gives 2048.
            switch (keySizeActiveTrackBar.Value)
            {
                case 0:
                    keysize = 1024;
                    break;
                case 1:
                    keysize = 1536;
                    break;
                case 2:
                    keysize = 2048;
                    break;
            }
            keySizeLabel.Text = keysize.ToString() + Properties.Resources.CertEdit_Key_Size;
        }

        private void generateButton_Click(object sender, EventArgs e)
        {
            // Inputs are disabled so the selections cannot change while the certificate is
            // created.
            generateButton.Text = Properties.Resources.Generating;
            generateButton.Enabled = false;
            closeButton.Enabled = false;
            certTypeComboBox.Enabled = false;
            commonNameTextBox.Enabled = false;
            orgNameTextBox.Enabled = false;
            countryCodeTextBox.Enabled = false;
            keySizeActiveTrackBar.Enabled = false;
            CertificateOperations.SignatureAlgorithm selectedAlgorithm = ManageabilityStack.CertificateOperations.SignatureAlgorithm.sha1WithRSAEncryption;
            if (sha2Support)
            {
                // The selected digest text must exactly match a SignatureAlgorithm member name, or
                // Enum.Parse throws ArgumentException.
                selectedAlgorithm = (CertificateOperations.SignatureAlgorithm)Enum.Parse(typeof(CertificateOperations.SignatureAlgorithm), digestComboBox.SelectedItem.ToString());
            }
            if (RootCertificate == null)
            {
                Certificate = CertificateOperations.CreateSelfSignedCert(commonNameTextBox.Text, orgNameTextBox.Text, countryCodeTextBox.Text, keysize, selectedAlgorithm);
            }
            else
            {
                // Indices follow the list after the root entry is removed, from 0 (SUB_CA) through
                // 5 (EMAIL_SIGN).
                if (certTypeComboBox.SelectedIndex == 0)
                {

                    Certificate = CertificateOperations.IssueSignedCert(RootCertificate, commonNameTextBox.Text, orgNameTextBox.Text, countryCodeTextBox.Text, keysize, CertificateOperations.IssueCertType.SUB_CA, selectedAlgorithm);
                }
                else if (certTypeComboBox.SelectedIndex == 1)
                {
                    Certificate = CertificateOperations.IssueSignedCert(RootCertificate, commonNameTextBox.Text, orgNameTextBox.Text, countryCodeTextBox.Text, keysize, CertificateOperations.IssueCertType.SERVER_WEBSITE, selectedAlgorithm);                    
                }
                else if (certTypeComboBox.SelectedIndex == 2)
                {
                    Certificate = CertificateOperations.IssueSignedCert(RootCertificate, commonNameTextBox.Text, orgNameTextBox.Text, countryCodeTextBox.Text, keysize, CertificateOperations.IssueCertType.CLIENT_ACCESS, selectedAlgorithm);                    
                }
                else if (certTypeComboBox.SelectedIndex == 3)
                {
                    Certificate = CertificateOperations.IssueSignedCert(RootCertificate, commonNameTextBox.Text, orgNameTextBox.Text, countryCodeTextBox.Text, keysize, CertificateOperations.IssueCertType.CODE_SIGNING, selectedAlgorithm);
                }
                else if (certTypeComboBox.SelectedIndex == 4)
                {
                    Certificate = CertificateOperations.IssueSignedCert(RootCertificate, commonNameTextBox.Text, orgNameTextBox.Text, countryCodeTextBox.Text, keysize, CertificateOperations.IssueCertType.EMAIL, selectedAlgorithm);
                }
                else if (certTypeComboBox.SelectedIndex == 5)
                {
                    Certificate = CertificateOperations.IssueSignedCert(RootCertificate, commonNameTextBox.Text, orgNameTextBox.Text, countryCodeTextBox.Text, keysize, CertificateOperations.IssueCertType.EMAIL_SIGN, selectedAlgorithm);
                }
            }
                    
            // Setting OK closes the dialog when it is shown modally, with Certificate already
            // assigned.
            DialogResult = DialogResult.OK;                           
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void certTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A sub-CA gets the sample sub-CA name. Every other type gets the local FQDN, or the
            // sample computer name when GetLocalFqdn returns null.
            if (certTypeComboBox.SelectedIndex == 0)
            {
                commonNameTextBox.Text = Properties.Resources.SampleSubCaCertificate;
            }
            else
            {
                if (Utils.GetLocalFqdn() != null)
                {
                    commonNameTextBox.Text = Utils.GetLocalFqdn();
                }
                else
                {
                    commonNameTextBox.Text = Properties.Resources.SampleComputerName;
                }
            }
            // Re-evaluates whether the newly chosen type locks the key size at 2048.
            UpdateInfo();
        }
    }
}
