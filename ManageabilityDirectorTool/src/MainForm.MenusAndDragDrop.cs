/*
 * Handles the main form's menu, tree-view and drag-and-drop events for the managed systems listed
 * in the tree. System nodes keep their AmtSystem in the node's Tag, and most handlers start from
 * the selected node, check that Tag, and act on that system. They export its first TLS certificate
 * to a file, flip its zero-touch configuration mode, connect or disconnect it on double-click, or
 * tear down every top-level system and save the emptied list. Certificate files dragged onto the
 * certificates list are filtered by extension and handed one by one to ImportCert. Dispose
 * releases the designer's component container.
 */
using System;
using System.Windows.Forms;
using System.IO;
using ManageabilityStack;
using ManageabilityControls;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using System.Security;
using ManageabilityDirectorTool.Properties;

namespace ManageabilityDirectorTool
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        private void saveCertificateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.mainTreeView.SelectedNode == null)
                return;

            // The exact type comparison skips nodes with no Tag or a Tag of another type,
            // including subclasses of AmtSystem.
            if (this.mainTreeView.SelectedNode.Tag != null && this.mainTreeView.SelectedNode.Tag.GetType() == typeof(AmtSystem))
            {
                AmtSystem amtSystem = (AmtSystem)this.mainTreeView.SelectedNode.Tag;
                // A null or empty array skips the dialog entirely; when several certificates come
                // back, only the first one is saved.
                X509Certificate2[] certs = amtSystem.GetTlsCertificates();
                if (certs != null && certs.Length > 0)
                {
                    saveFileDialog.DefaultExt = Resources.CertificateFileExtension;
                    saveFileDialog.Filter = Resources.CertificateFileFilter;
                    saveFileDialog.Title = Resources.SaveCertificateTitle;
                    // Cancelling the dialog leaves the file system untouched.
                    if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
                    {
                        // X509ContentType.Cert exports the DER-encoded certificate alone, without
                        // any private key.
                        byte[] certBytes = certs[0].Export(X509ContentType.Cert);
                        // FileMode.Create overwrites a file that already exists at the chosen
                        // path.
                        using (FileStream certFile = new FileStream(saveFileDialog.FileName, FileMode.Create))
                        {
                            certFile.Write(certBytes, 0, certBytes.Length);
                        }
                    }
                }
            }
        }

        private void ManageabilityDTKLatestNewsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutForm.GotoNews();
        }

        private void ManageabilityDTKDownloadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutForm.GotoDownloads();
        }

        private void ManageabilityDTKSupportForumsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutForm.GotoForums();
        }

        private void setRemoteConfigButton_Click(object sender, EventArgs e)
        {
            if (this.mainTreeView.SelectedNode == null)
                return;

            // The zero-touch node is recognised by having no Tag and text equal to the resource
            // string; the AmtSystem lives on its parent node.
            if (this.mainTreeView.SelectedNode.Tag == null &&
                this.mainTreeView.SelectedNode.Text.CompareTo(Resources.Zero_Touch_Setting) == 0)
            {
                AmtSystem amtSystem = (AmtSystem)this.mainTreeView.SelectedNode.Parent.Tag;
                // Reads the current mode and writes its negation, so each click flips it.
                amtSystem.SecurityAdmin.SetZeroTouchConfigurationMode(!amtSystem.SecurityAdmin.GetZeroTouchConfigurationMode()); 
                // Re-running the selection handler with null event args redraws the details so
                // they show the new mode.
                mainTreeView_AfterSelect(this, null);
            }
        }

        private void mainTreeView_DoubleClick(object sender, EventArgs e)
        {
            if (this.mainTreeView.SelectedNode == null)
                return;

            if (this.mainTreeView.SelectedNode.Tag != null && this.mainTreeView.SelectedNode.Tag.GetType() == typeof(AmtSystem))
            {
                AmtSystem amtSystem = (AmtSystem)this.mainTreeView.SelectedNode.Tag;
                // Only a successful connection counts as connected; every other state, such as a
                // failed attempt, leads to a new Connect.
                if (amtSystem.State == AmtSystemObjState.ConnectionSucceeded)
                {
                    amtSystem.Disconnect();
                }
                else
                {
                    // The WS-Man setting is copied before each connect, so a changed preference
                    // takes effect on the next connection.
                    amtSystem.WsManSupport = Settings.Default.WsmanSupport;
                    amtSystem.Connect();
                }
            }
        }

        private void clearAllEntriesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.rootNode.Nodes.Count == 0)
                return;

            if (MessageBox.Show(this, Resources.ConfirmRemoveAllComputers, Resources.ConfirmRemoveAllEntires, MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK)
            {
                //Disconnect all connected systems
                foreach (TreeNode node in this.rootNode.Nodes)
                {
                    // Only direct children of rootNode are examined.
                    if (node.Tag != null && node.Tag.GetType() == typeof(AmtSystem))
                    {
                        AmtSystem amtSystem = (AmtSystem)node.Tag;
                        // Teardown closes the system's remoting form, disconnects, then
                        // unsubscribes. Unsubscribing this form's handlers keeps removed systems
                        // from raising events into it. A new delegate instance still removes the
                        // subscription because delegates compare by target and method.
                        TerminalForm.DisposeRemotingForm(amtSystem);
                        amtSystem.Disconnect();
                        amtSystem.OnStateChanged -= new AmtSystem.ObjectStateHandler(this.SystemStateChangedHandler);
                        amtSystem.OnFetchCompleted -= new AmtSystem.FetchHandler(this.FetchHandler);
                    }
                }

                this.rootNode.Nodes.Clear();
                // Saving after the clear persists the empty list.
                this.SaveSettings();
            }
        }

        private void certificatesListView_DragEnter(object sender, DragEventArgs e)
        {
            // The effect starts as None, so every early return below rejects the drop.
            e.Effect = DragDropEffects.None;

            if (!e.Data.GetDataPresent(DataFormats.FileDrop, false))
                return;

            string[] fileNames = (string[])e.Data.GetData(DataFormats.FileDrop);
            if (fileNames == null || fileNames.Length == 0)
                return;

            foreach (string fileName in fileNames)
            {
                //Only support *.pfx, *.p12, *.cer or *.pem
                FileInfo fi = new FileInfo(fileName);
                // The comparison ignores case, so ".CER" is accepted. One unsupported file rejects
                // the whole drag: dropping a.pfx together with b.txt shows no-drop.
                if (string.Compare(fi.Extension, ".pfx", true) != 0 &&
                    string.Compare(fi.Extension, ".p12", true) != 0 &&
                    string.Compare(fi.Extension, ".cer", true) != 0 &&
                    string.Compare(fi.Extension, ".pem", true) != 0)
                    return;    
            }

            e.Effect = DragDropEffects.All;
        }

        private void certificatesListView_DragDrop(object sender, DragEventArgs e)
        {
            // Unlike DragEnter, this filters per file, importing the supported ones and skipping
            // the rest, and it does nothing unless a tree node is selected.
            string[] fileNames = (string[])e.Data.GetData(DataFormats.FileDrop);
            if (fileNames == null || fileNames.Length == 0 || this.mainTreeView.SelectedNode == null)
                return;

            foreach (string fileName in fileNames)
            {
                FileInfo fileInfo = new FileInfo(fileName);
                //Only support *.pfx, *.p12, *.cer or *.pem
                if (string.Compare(fileInfo.Extension, ".pfx", true) == 0 ||
                    string.Compare(fileInfo.Extension, ".p12", true) == 0 ||
                    string.Compare(fileInfo.Extension, ".cer", true) == 0 ||
                    string.Compare(fileInfo.Extension, ".pem", true) == 0)
                    this.ImportCert(fileInfo);
            }
        }

        private void englishToolStripMenuItem_Click(object sender, EventArgs e)
        {
            
        }

        private void japaneseToolStripMenuItem_Click(object sender, EventArgs e)
        {
           
        }

        private void koreanToolStripMenuItem_Click(object sender, EventArgs e)
        {
            
        }

        private void simplifiedChineseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            
        }

        protected override void Dispose(bool disposing)
        {
            // Components are disposed only on an explicit Dispose, not during finalization; the
            // base class then releases the form itself.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
