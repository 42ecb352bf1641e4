/*
 * User control for the hardware asset view that offers refresh, print and save actions for an
 * AmtSystem chosen in the main form's tree. Setup must run first: it stores the main form, its
 * tree view and the system, and it hides all three buttons in simplified mode. Refresh clears the
 * system's asset cache and asks the main form to rebuild the asset nodes. Print and save instead
 * take the system from the selected node's parent and export it as HTML through PrintExportClass.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.IO;
using System.Windows.Forms;
using ManageabilityStack;

using ManageabilityCommanderTool.Panels;

namespace ManageabilityCommanderTool.Panels
{
    public partial class HardwareAssetPanel : UserControl, PanelInterface
    {
        private MainForm mainform = null;
        private TreeView mainTreeView = null;
        private AmtSystem computer = null;

        public HardwareAssetPanel()
        {
            InitializeComponent();
        }

        public void Setup(MainForm mainform, object obj1, object obj2)
        {
            this.mainform = mainform;
            this.mainTreeView = mainform.GetTreeView();

            // obj1 must be an AmtSystem or null, or else the cast throws; obj2 is ignored.
            computer = (AmtSystem)obj1;

            printAssetSummaryButton.Visible = !mainform.Simplified;
            saveAssetSummaryButton.Visible = !mainform.Simplified;
            refreshHardwareButton.Visible = !mainform.Simplified;
        }

        public void Cleanup()
        {
            // With computer null, refresh and ForceUpdatePanel return without doing anything.
            computer = null;
        }

        public void PerformAction(string command, object[] args)
        {
        }

        public void UpdatePanel()
        {
        }

        public void ForceUpdatePanel()
        {
            // Reuses the button handler, which ignores its event arguments, so null is passed.
            refreshHardwareButton_Click(this, null);
        }

        private void refreshHardwareButton_Click(object sender, EventArgs e)
        {
            if (computer == null)
            {
                return;
            }
            if (mainTreeView.SelectedNode == null)
            {
                return;
            }

            // Refresh only acts when the selected node is untagged and its text equals the
            // hardware asset resource string, so it does nothing while another node is selected.
            if (mainTreeView.SelectedNode.Tag == null && mainTreeView.SelectedNode.Text.CompareTo(Properties.Resources.TreeNode_Hardware_Asset) == 0)
            {
                computer.Assets.ClearCache();
                mainform.UpdateTreeAssets(computer);
            }
        }

        private void printAssetSummaryButton_Click(object sender, EventArgs e)
        {
            if (mainTreeView.SelectedNode == null || mainTreeView.SelectedNode.Parent == null)
            {
                return;
            }

            // The cast throws if the parent's Tag is not an AmtSystem; a null Tag passes the cast
            // and is caught below.
            AmtSystem system = (AmtSystem)mainTreeView.SelectedNode.Parent.Tag;
            if (system == null)
            {
                return;
            }

            // Writes HardwareAsset.htm, passing the entry assembly's directory as the third
            // argument, then asks the shell to print the file through the print verb.
            PrintExportClass.SaveHardwareAssetToFile(system, "HardwareAsset.htm", new FileInfo(Assembly.GetEntryAssembly().Location).Directory.ToString());
            System.Diagnostics.ProcessStartInfo info = new ProcessStartInfo("HardwareAsset.htm");
            info.Verb = "print";
            System.Diagnostics.Process.Start(info);
        }

        private void saveAssetSummaryButton_Click(object sender, EventArgs e)
        {
            if (mainTreeView.SelectedNode == null || mainTreeView.SelectedNode.Parent == null)
            {
                return;
            }

            AmtSystem system = (AmtSystem)mainTreeView.SelectedNode.Parent.Tag;
            if (system == null)
            {
                return;
            }

            saveFileDialog.Title = Properties.Resources.MainForm_Save_Asset;
            saveFileDialog.FileName = system.HostNameIdentity.DefaultName + ".htm";
            saveFileDialog.DefaultExt = ".htm";
            saveFileDialog.Filter = Properties.Resources.MainForm_FD_SaveML;
            // Closing the dialog with anything other than OK writes nothing.
            if (saveFileDialog.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            PrintExportClass.SaveHardwareAssetToFile(system, saveFileDialog.FileName, new FileInfo(Assembly.GetEntryAssembly().Location).Directory.ToString());
        }
    }
}
