using System;
using System.IO;
using System.Windows.Forms;
using ManageabilityControls;
using ManageabilityStack;

namespace ManageabilityControlsExample
{
    /// <summary>
    /// Opens the shared controls on a device of the device file: pick a system in the tree, connect, then open a control.
    /// </summary>
    static class Program
    {
        static AmtTreeView tree = new AmtTreeView();
        static Label status = new Label();

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Form form = new Form();
            form.Text = "Manageability Controls Example";
            form.ClientSize = new System.Drawing.Size(520, 450);
            tree.Dock = DockStyle.Left;
            tree.Width = 220;
            foreach (AmtDevice device in AmtDevice.Devices)
                tree.Nodes.Add(new TreeNode(device.Address + ":" + device.Port) { Tag = new AmtSystem(device.Address, device.Port, device.Username, device.Password, false, false) });
            tree.AfterSelect += delegate { ShowState(); };
            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Fill;
            buttons.FlowDirection = FlowDirection.TopDown;
            status.AutoSize = true;
            buttons.Controls.Add(status);
            Add(buttons, "Connect", s => { s.OnStateChanged += delegate { form.BeginInvoke((MethodInvoker)ShowState); }; s.Connect(); });
            Add(buttons, "Disconnect", s => s.Disconnect());
            Add(buttons, "KVM settings", s => new EditKVMForm(s).ShowDialog(form));
            Add(buttons, "KVM viewer", s => KVMViewer.ShowKVMForm(s, KVMViewer.ConnectionType.Redirection, s.KVMRfbPassword));
            Add(buttons, "User consent", s => new UserConsentRequestForm(s).ShowDialog(form));
            Add(buttons, "Boot capabilities", s => new TerminalBootCapabilities(s).ShowDialog(form));
            Add(buttons, "Terminal", s => new TerminalForm(s, new SerialHighDriver(new MemoryStream())).Show(form));
            Add(buttons, "Terminal properties", s => new TerminalPropertiesForm(s).ShowDialog(form));
            Add(buttons, "Storage group", s => new StorageAddGroupForm().ShowDialog(form));
            Add(buttons, "Storage group member", s =>
            {
                LocalStorageInfo store = new LocalStorageInfo(s);
                AmtStorageApplication[] apps = store.GetApplications();
                new StorageAddGroupMemberForm(store, apps.Length > 0 ? apps[0] : null).ShowDialog(form);
            });
            Add(buttons, "Create certificate", s => new CreateCertificateForm(null).ShowDialog(form));
            Add(buttons, "Diagnostic viewer", s => new DiagnosticViewerForm().Show(form));
            Add(buttons, "Add MPS server", s => new AddMpsForm().ShowDialog(form));
            Button log = new Button();
            log.Text = "Debug log (device screen messages)";
            log.Width = 260;
            log.Click += delegate { AmtDebugForm.ShowForm(); };
            buttons.Controls.Add(log);
            form.Controls.Add(buttons);
            form.Controls.Add(tree);
            Application.Run(form);
        }

        static void Add(Control parent, string text, Action<AmtSystem> open)
        {
            Button b = new Button();
            b.Text = text;
            b.Width = 260;
            b.Click += delegate
            {
                AmtSystem system = tree.SelectedNode == null ? null : (AmtSystem)tree.SelectedNode.Tag;
                if (system == null) { MessageBox.Show("Select a system first."); return; }
                open(system);
            };
            parent.Controls.Add(b);
        }

        static void ShowState()
        {
            status.Text = tree.SelectedNode == null ? "" : tree.SelectedNode.Text + ": " + ((AmtSystem)tree.SelectedNode.Tag).State;
        }
    }
}
