/*
 * Builds one window with a tree of systems from AmtDevice.Devices, a column of buttons and a
 * read-only results box, then runs the message loop. Each button acting on a system goes through
 * the Add overload that checks for a selected system and, for device controls, a connected one,
 * before running its action; IO and socket failures of that action become a message box. The links
 * dictionary is shared state: Link fills it on first use by the terminal or diagnostic viewer, and
 * the Disconnect action closes and drops that entry before disconnecting. Dialog outcomes reach
 * the results box through Result, and ShowState refreshes the status label on selection or state
 * change.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Windows.Forms;
using ManageabilityControls;
using ManageabilityStack;

namespace ManageabilityControlsExample
{
    /// <summary>
    /// The caller of the shared controls: pick a system in the tree and connect; the device's controls open only on
    /// a connected system, the terminal and the interactive diagnostic viewer on its serial-over-LAN link, and the
    /// dialogs' results show at the bottom of the window.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Each node's Tag holds its AmtSystem, which Add and ShowState cast back.
        /// </summary>
        static AmtTreeView tree = new AmtTreeView();
        static Label status = new Label();
        static TextBox results = new TextBox();

        /// <summary>
        /// The serial-over-LAN link of each connected system, opened at its first use.
        /// </summary>
        static Dictionary<AmtSystem, SerialHighDriver> links = new Dictionary<AmtSystem, SerialHighDriver>();

        /// <summary>
        /// Windows Forms and its dialogs need a single-threaded apartment on the UI thread.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Form form = new Form();
            form.Text = "Manageability Controls Example";
            form.ClientSize = new System.Drawing.Size(520, 560);
            tree.Dock = DockStyle.Left;
            tree.Width = 220;
            foreach (AmtDevice device in AmtDevice.Devices)
            {
                AmtSystem system = new AmtSystem(device.Address, device.Port, device.Username, device.Password, false, false);
                // BeginInvoke queues ShowState on the form's thread without waiting, so the label
                // is only touched there; it shows the selected system, which need not be the one
                // that changed.
                system.OnStateChanged += delegate { form.BeginInvoke((MethodInvoker)ShowState); };
                // The node text, address:port, is later passed to the diagnostic viewer as the
                // system's name.
                tree.Nodes.Add(new TreeNode(device.Address + ":" + device.Port) { Tag = system });
            }
            tree.AfterSelect += delegate { ShowState(); };
            results.Multiline = true;
            results.ReadOnly = true;
            results.ScrollBars = ScrollBars.Vertical;
            results.Dock = DockStyle.Bottom;
            results.Height = 110;
            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Fill;
            buttons.FlowDirection = FlowDirection.TopDown;
            status.AutoSize = true;
            buttons.Controls.Add(status);
            Add(buttons, "Connect", false, s => s.Connect());
            Add(buttons, "Disconnect", false, s =>
            {
                // The link is closed and removed before disconnecting, so a later Link call opens
                // a fresh driver instead of returning a closed one.
                SerialHighDriver link;
                if (links.TryGetValue(s, out link)) link.Close();
                links.Remove(s);
                TerminalForm.DisposeRemotingForm(s);
                s.Disconnect();
            });
            Add(buttons, "KVM settings", true, s => new EditKVMForm(s).ShowDialog(form));
            Add(buttons, "KVM viewer", true, s => KVMViewer.ShowKVMForm(s, KVMViewer.ConnectionType.Redirection, s.KVMRfbPassword));
            Add(buttons, "User consent", true, s => new UserConsentRequestForm(s).ShowDialog(form));
            Add(buttons, "Boot capabilities", true, s => new TerminalBootCapabilities(s).ShowDialog(form));
            // If Link throws an IO or socket exception, Add's handler reports it and no form
            // opens.
            Add(buttons, "Terminal", true, s => new TerminalForm(s, Link(s)).Show(form));
            Add(buttons, "Terminal properties", true, s => new TerminalPropertiesForm(s).ShowDialog(form));
            // SelectedNode is not null here, because Add has already checked the selection.
            Add(buttons, "Diagnostic viewer", true, s => new DiagnosticViewerForm(Link(s), tree.SelectedNode.Text, s).Show(form));
            Add(buttons, "Storage group member", true, s =>
            {
                LocalStorageInfo store = new LocalStorageInfo(s);
                AmtStorageApplication[] apps = store.GetApplications();
                // The first storage application is used, or null when the system lists none.
                StorageAddGroupMemberForm f = new StorageAddGroupMemberForm(store, apps.Length > 0 ? apps[0] : null);
                // Result calls the values function only on OK, so f.Member is read only after an
                // accepted dialog.
                Result("Storage group member", f.ShowDialog(form), () => string.Format("handle 0x{0:X8}", f.Member));
            });
            // These dialogs need no system, so they use the plain overload with no selection or
            // connection check.
            Add(buttons, "Storage group", delegate
            {
                StorageAddGroupForm f = new StorageAddGroupForm();
                Result("Storage group", f.ShowDialog(form), () => f.GroupName + ", " + f.GroupPermission);
            });
            Add(buttons, "Create certificate", delegate
            {
                CreateCertificateForm f = new CreateCertificateForm(null);
                Result("Certificate", f.ShowDialog(form), () => f.Certificate.Subject + ", " + f.Certificate.Thumbprint + (f.TrustedRoot() ? ", trusted root" : ""));
            });
            Add(buttons, "Add MPS server", delegate
            {
                AddMpsForm f = new AddMpsForm();
                Result("MPS server", f.ShowDialog(form), () => string.Format("{0}, HTTP {1}, SOCKS {2}, {3} {4}", f.Hostname, f.HttpPort, f.SocksPort, f.ForceIPOption, f.IPAddress));
            });
            Button log = new Button();
            log.Text = "Debug log (device screen messages)";
            log.Width = 260;
            log.Click += delegate { AmtDebugForm.ShowForm(); };
            buttons.Controls.Add(log);
            // Docking is laid out from the last added control back, so the results box spans the
            // full width, the tree sits above it and the buttons fill what remains.
            form.Controls.Add(buttons);
            form.Controls.Add(tree);
            form.Controls.Add(results);
            Application.Run(form);
        }

        static void Add(Control parent, string text, Action click)
        {
            Button b = new Button();
            b.Text = text;
            b.Width = 260;
            b.Click += delegate { click(); };
            parent.Controls.Add(b);
        }

        /// <summary>
        /// A button that acts on the selected system, connected if the control is the device's.
        /// </summary>
        static void Add(Control parent, string text, bool connected, Action<AmtSystem> open)
        {
            Add(parent, text, delegate
            {
                AmtSystem system = tree.SelectedNode == null ? null : (AmtSystem)tree.SelectedNode.Tag;
                if (system == null) { MessageBox.Show("Select a system first."); return; }
                // The selection is checked before the connection, so a missing selection is
                // reported first.
                if (connected && system.State != AmtSystemObjState.Connected) { MessageBox.Show("Connect to the system first."); return; }
                // Exceptions of other types are not caught here and leave the click handler.
                try { open(system); }
                catch (Exception e) when (e is IOException || e is SocketException) { MessageBox.Show("The system's serial-over-LAN link is not available: " + e.Message); }
            });
        }

        static SerialHighDriver Link(AmtSystem s)
        {
            SerialHighDriver link;
            // One driver per system is created, started and then reused by the terminal and the
            // viewer; it is stored only after Start returns, so a failure leaves no entry and the
            // next click tries again.
            if (!links.TryGetValue(s, out link))
            {
                link = new SerialHighDriver(s.OpenSerialConsole());
                link.Start();
                links[s] = link;
            }
            return link;
        }

        /// <summary>
        /// Shows what a dialog returned: its values when OK, else its result.
        /// </summary>
        static void Result(string dialog, DialogResult result, Func<string> values)
        {
            // A cancelled dialog appends, for example, "Storage group: Cancel".
            results.AppendText(dialog + ": " + (result == DialogResult.OK ? values() : result.ToString()) + Environment.NewLine);
        }

        static void ShowState()
        {
            // Shows an empty label with no selection, else the node text and state, such as
            // "host:port: Connected".
            status.Text = tree.SelectedNode == null ? "" : tree.SelectedNode.Text + ": " + ((AmtSystem)tree.SelectedNode.Tag).State;
        }
    }
}
