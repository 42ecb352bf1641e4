/*
 * Lists the certificates in the current user's Personal and Trusted Root stores and lets the user
 * create, import, view and delete them. UpdateList rebuilds the whole list from both stores after
 * each change. It tags each row with its store name and certificate, so Delete knows which store
 * to remove from. Create uses CreateCertificateForm, issuing from the selected personal
 * certificate when that certificate has a private key. Each operation opens its store read-write
 * and closes it when done.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using ManageabilityControls;
using ManageabilityStack;

namespace ManageabilityCommanderTool
{
    /// <summary>
    /// The current user's certificates that the connections to the systems use: the personal ones (with their keys,
    /// to log in with) and the trusted roots (that the systems' certificates are checked against). Creates, imports,
    /// shows and deletes them.
    /// </summary>
    public class CertificateManagerForm : Form
    {
        /// <summary>
        /// This order sets the listing order: Personal rows first, then Trusted Root rows.
        /// </summary>
        private static readonly StoreName[] stores = { StoreName.My, StoreName.Root };

        private ListView certificateListView;
        private ColumnHeader storeColumnHeader;
        private ColumnHeader subjectColumnHeader;
        private ColumnHeader issuerColumnHeader;
        private ColumnHeader expiresColumnHeader;
        private Button createButton;
        private Button importButton;
        private Button viewButton;
        private Button deleteButton;
        private Button closeButton;
        private OpenFileDialog openFileDialog;

        public CertificateManagerForm()
        {
            InitializeComponent();
            UpdateList();
        }

        private static X509Store Open(StoreName name)
        {
            X509Store store = new X509Store(name, StoreLocation.CurrentUser);
            // Read-write access lets the same helper serve listing, adding and removing.
            store.Open(OpenFlags.ReadWrite);
            return store;
        }

        private void UpdateList()
        {
            certificateListView.Items.Clear();
            foreach (StoreName name in stores)
            {
                X509Store store = Open(name);
                foreach (X509Certificate2 c in store.Certificates)
                {
                    // The second argument of GetNameInfo picks the subject (false) or the issuer
                    // (true). The expiry is shown as a short date in the current culture.
                    ListViewItem item = new ListViewItem(new string[] { name == StoreName.My ? "Personal" : "Trusted root", c.GetNameInfo(X509NameType.SimpleName, false), c.GetNameInfo(X509NameType.SimpleName, true), c.NotAfter.ToShortDateString() });
                    // Selected reads index 1 and deleteButton_Click reads both, so the layout
                    // {store, certificate} must stay in step with them.
                    item.Tag = new object[] { name, c };
                    certificateListView.Items.Add(item);
                }
                store.Close();
            }
            // Called with nulls to reset the button states, because Clear removed any selection.
            certificateListView_SelectedIndexChanged(null, null);
        }

        private X509Certificate2 Selected
        {
            // MultiSelect is off, so at most one row is selected.
            get { return certificateListView.SelectedItems.Count == 0 ? null : (X509Certificate2)((object[])certificateListView.SelectedItems[0].Tag)[1]; }
        }

        private static void Add(StoreName name, X509Certificate2 certificate)
        {
            X509Store store = Open(name);
            CertificateOperations.AddToStore(store, certificate);
            store.Close();
        }

        /// <summary>
        /// A root certificate, or one issued by the selected personal certificate; kept with its key.
        /// </summary>
        private void createButton_Click(object sender, EventArgs e)
        {
            // No selection, or a selected certificate without a private key, passes null, so the
            // form makes a root instead of an issued certificate.
            X509Certificate2 root = Selected != null && Selected.HasPrivateKey ? Selected : null;
            CreateCertificateForm form = new CreateCertificateForm(root);
            if (form.ShowDialog(this) != DialogResult.OK) return;
            Add(StoreName.My, form.Certificate);
            // Only a new root goes to Trusted Root, and only when TrustedRoot() returns true;
            // issued certificates are added to Personal alone.
            if (root == null && form.TrustedRoot()) Add(StoreName.Root, form.Certificate);
            UpdateList();
        }

        /// <summary>
        /// Trusts the root certificate of a file.
        /// </summary>
        private void importButton_Click(object sender, EventArgs e)
        {
            if (openFileDialog.ShowDialog(this) != DialogResult.OK) return;
            try
            {
                // Both a file that cannot be read or parsed and a failure while adding end up in
                // the error box below.
                Add(StoreName.Root, new X509Certificate2(openFileDialog.FileName));
            }
            catch (Exception ex)
            {
                Utils.FileErrorMessageBox(this, ex);
            }
            // The list is refreshed even after a failure.
            UpdateList();
        }

        private void viewButton_Click(object sender, EventArgs e)
        {
            // Passing Handle makes the certificate dialog belong to this window. The button is
            // enabled only with a selection.
            X509Certificate2UI.DisplayCertificate(Selected, Handle);
        }

        private void deleteButton_Click(object sender, EventArgs e)
        {
            // The Delete button is enabled only with a selection, so SelectedItems[0] exists here.
            object[] tag = (object[])certificateListView.SelectedItems[0].Tag;
            if (MessageBox.Show(this, "Delete the selected certificate?", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
            // Removes the certificate from the store its row came from. A certificate in both
            // stores has two rows, and each must be deleted on its own.
            X509Store store = Open((StoreName)tag[0]);
            store.Remove((X509Certificate2)tag[1]);
            store.Close();
            UpdateList();
        }

        private void certificateListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // View and Delete both need a selected certificate.
            viewButton.Enabled = deleteButton.Enabled = Selected != null;
        }

        /// <summary>
        /// Close returns OK when the form is shown as a dialog, and as the CancelButton it also
        /// answers Escape.
        /// </summary>
        private void InitializeComponent()
        {
            this.certificateListView = new System.Windows.Forms.ListView();
            this.storeColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.subjectColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.issuerColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.expiresColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.createButton = new System.Windows.Forms.Button();
            this.importButton = new System.Windows.Forms.Button();
            this.viewButton = new System.Windows.Forms.Button();
            this.deleteButton = new System.Windows.Forms.Button();
            this.closeButton = new System.Windows.Forms.Button();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.SuspendLayout();
            // 
            // certificateListView
            // 
            this.certificateListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.storeColumnHeader,
            this.subjectColumnHeader,
            this.issuerColumnHeader,
            this.expiresColumnHeader});
            this.certificateListView.FullRowSelect = true;
            this.certificateListView.GridLines = true;
            this.certificateListView.HideSelection = false;
            this.certificateListView.Location = new System.Drawing.Point(12, 12);
            this.certificateListView.MultiSelect = false;
            this.certificateListView.Name = "certificateListView";
            this.certificateListView.Size = new System.Drawing.Size(520, 260);
            this.certificateListView.TabIndex = 0;
            this.certificateListView.UseCompatibleStateImageBehavior = false;
            this.certificateListView.View = System.Windows.Forms.View.Details;
            this.certificateListView.SelectedIndexChanged += new System.EventHandler(this.certificateListView_SelectedIndexChanged);
            // 
            // storeColumnHeader
            // 
            this.storeColumnHeader.Text = "Store";
            this.storeColumnHeader.Width = 80;
            // 
            // subjectColumnHeader
            // 
            this.subjectColumnHeader.Text = "Issued to";
            this.subjectColumnHeader.Width = 170;
            // 
            // issuerColumnHeader
            // 
            this.issuerColumnHeader.Text = "Issued by";
            this.issuerColumnHeader.Width = 170;
            // 
            // expiresColumnHeader
            // 
            this.expiresColumnHeader.Text = "Expires";
            this.expiresColumnHeader.Width = 80;
            // 
            // createButton
            // 
            this.createButton.Location = new System.Drawing.Point(544, 12);
            this.createButton.Name = "createButton";
            this.createButton.Size = new System.Drawing.Size(80, 24);
            this.createButton.TabIndex = 1;
            this.createButton.Text = "Create...";
            this.createButton.Click += new System.EventHandler(this.createButton_Click);
            // 
            // importButton
            // 
            this.importButton.Location = new System.Drawing.Point(544, 42);
            this.importButton.Name = "importButton";
            this.importButton.Size = new System.Drawing.Size(80, 24);
            this.importButton.TabIndex = 2;
            this.importButton.Text = "Import...";
            this.importButton.Click += new System.EventHandler(this.importButton_Click);
            // 
            // viewButton
            // 
            this.viewButton.Location = new System.Drawing.Point(544, 72);
            this.viewButton.Name = "viewButton";
            this.viewButton.Size = new System.Drawing.Size(80, 24);
            this.viewButton.TabIndex = 3;
            this.viewButton.Text = "View...";
            this.viewButton.Click += new System.EventHandler(this.viewButton_Click);
            // 
            // deleteButton
            // 
            this.deleteButton.Location = new System.Drawing.Point(544, 102);
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Size = new System.Drawing.Size(80, 24);
            this.deleteButton.TabIndex = 4;
            this.deleteButton.Text = "Delete";
            this.deleteButton.Click += new System.EventHandler(this.deleteButton_Click);
            // 
            // closeButton
            // 
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.closeButton.Location = new System.Drawing.Point(544, 248);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(80, 24);
            this.closeButton.TabIndex = 5;
            this.closeButton.Text = "Close";
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = "Certificates (*.cer;*.crt;*.pem)|*.cer;*.crt;*.pem|All files (*.*)|*.*";
            this.openFileDialog.Title = "Import a Trusted Root Certificate";
            // 
            // CertificateManagerForm
            // 
            this.CancelButton = this.closeButton;
            this.ClientSize = new System.Drawing.Size(636, 284);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.deleteButton);
            this.Controls.Add(this.viewButton);
            this.Controls.Add(this.importButton);
            this.Controls.Add(this.createButton);
            this.Controls.Add(this.certificateListView);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CertificateManagerForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Certificate Manager";
            this.ResumeLayout(false);
        }
    }
}
