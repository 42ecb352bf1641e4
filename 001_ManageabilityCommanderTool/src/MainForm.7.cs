using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Windows.Forms;

using ManageabilityStack;
using ManageabilityControls;
using ManageabilityCommanderTool.Properties;

namespace ManageabilityCommanderTool
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Receives the alerts of every device for the status bar; the alert viewer lists what it received.
        /// </summary>
        internal AmtTrapListener trapListener = new AmtTrapListener();

        private AmtSystem SelectedSystem
        {
            get { return mainTreeView.SelectedNode == null ? null : mainTreeView.SelectedNode.Tag as AmtSystem; }
        }

        private void refreshEventsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TreeNode node = mainTreeView.SelectedNode;
            if (node == null || node.Tag != null || node.Text != Resources.TreeNode_Event_Log) return;
            ((AmtSystem)node.Parent.Tag).Events.ClearCache();
            mainTreeView_AfterSelect(this, null);
        }

        private void unprovisionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AmtSystem computer = SelectedSystem;
            if (computer == null) return;
            if (MessageBox.Show(this, "Unprovision " + computer.HostNameIdentity.DisplayName + "? It returns to its factory settings.",
                "Unprovision", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes) return;
            computer.Info.Unprovision();
        }

        private void openWebInterfaceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AmtSystem computer = SelectedSystem;
            if (computer == null) return;
            try
            {
                Process.Start(computer.WebURL);
            }
            catch (Win32Exception ex)
            {
                Utils.ErrorMessageBox(this, "Open Web Interface", computer.WebURL + ": " + ex.Message);
            }
        }

        /// <summary>
        /// Opens the system's console on its serial-over-LAN link.
        /// </summary>
        private void takeControlToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AmtSystem computer = SelectedSystem;
            if (computer == null) return;
            SerialHighDriver serial;
            try
            {
                serial = new SerialHighDriver(computer.OpenSerialConsole());
            }
            catch (Exception ex) when (ex is IOException || ex is SocketException)
            {
                Utils.ErrorMessageBox(this, "Take Control", ex.Message);
                return;
            }
            TerminalForm terminal = new TerminalForm(computer, serial);
            terminal.Text = mainTreeView.SelectedNode.Text;
            terminal.FormClosed += delegate { serial.Close(); };
            serial.Start();
            terminal.Show(this);
        }
    }
}
