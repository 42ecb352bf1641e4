/*
 * Carries out the system-level actions: refreshing the event log, unprovisioning, opening a
 * system's web page, copying and pasting network items, and opening a serial-over-LAN terminal.
 * Copy and paste share a pair of helpers. ToClipboard stores an object as XML under its runtime
 * type's full name, and for single filters and policies also as standard-form text. FromClipboard
 * reads back a single item first, then an array, then that text form. Paste picks the item type
 * from the selected folder's text, then rebuilds all three network folders and redraws the panel.
 */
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

        private void refreshEventsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TreeNode node = mainTreeView.SelectedNode;
            // Acts only on the Event Log folder itself. That folder has no tag and sits directly
            // under its system node, so its parent's tag is the system whose cache is cleared.
            if (node == null || node.Tag != null || node.Text != Resources.TreeNode_Event_Log) return;
            ((AmtSystem)node.Parent.Tag).Events.ClearCache();
            mainTreeView_AfterSelect(this, null);
        }

        private void unprovisionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AmtSystem computer = SelectedSystem();
            if (computer == null) return;
            if (MessageBox.Show(this, "Unprovision " + computer.HostNameIdentity.DisplayName + "? It returns to its factory settings.",
                "Unprovision", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes) return;
            // Runs only after an explicit Yes; any other answer, including closing the box, leaves
            // the system untouched.
            computer.Info.Unprovision();
        }

        private void openWebInterfaceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AmtSystem computer = SelectedSystem();
            if (computer == null) return;
            try
            {
                // The URL is handed to the shell; a Win32Exception raised when it cannot be opened
                // is shown in a message box together with the URL.
                Process.Start(computer.WebURL);
            }
            catch (Win32Exception ex)
            {
                Utils.ErrorMessageBox(this, "Open Web Interface", computer.WebURL + ": " + ex.Message);
            }
        }

        /// <summary>
        /// Copies a filter, a policy (with its filters) or a watchdog agent (with its actions), or all those of the
        /// selected folder. A single filter or policy also goes on the clipboard as text, in the standard form.
        /// </summary>
        private void CopyNetworkItems(TreeNode node)
        {
            // The tag decides what is copied. An item tag copies that item, a tag of any other
            // type (such as a system) copies nothing, and a null tag marks a folder, whose text
            // then picks the list to copy.
            AmtSystem computer = SelectedSystem();
            AmtCircuitBreaker cb = computer.CircuitBreaker;
            object tag = node.Tag;
            // Only single filters and policies get the text form; folder arrays and watchdog
            // agents go on the clipboard as typed XML only.
            if (tag is CircuitBreakerFilterInfoType) ToClipboard(((CircuitBreakerFilterInfoType)tag).Filter, true);
            else if (tag is CircuitBreakerPolicyInfoType) ToClipboard(cb.GetTotalPolicy(((CircuitBreakerPolicyInfoType)tag).PolicyCreationHandle), true);
            else if (tag is AmtWatchdogAgent) ToClipboard(computer.Watchdog.GetCompleteWatchdogAgent((AmtWatchdogAgent)tag), false);
            else if (tag != null) return;
            else if (node.Text == Resources.TreeNode_Filters) ToClipboard(Array.ConvertAll(cb.GetCircuitBreakerFilters(), f => f.Filter), false);
            else if (node.Text == Resources.TreeNode_Policies) ToClipboard(Array.ConvertAll(cb.GetCircuitBreakerPolicies(), p => cb.GetTotalPolicy(p.PolicyCreationHandle)), false);
            else if (node.Text == Resources.TreeNode_Watchdogs) ToClipboard(Array.ConvertAll(computer.Watchdog.GetWatchdogAgents(), computer.Watchdog.GetCompleteWatchdogAgent), false);
        }

        private void ToClipboard(object o, bool text)
        {
            // Both the XML and the format name come from the runtime type of o, so a folder copy
            // is stored under an array type name, distinct from a single item.
            string xml = Utils.Serialize(o, o.GetType());
            DataObject data = new DataObject(o.GetType().FullName, xml);
            // Mono declares the two namespaces the other way round from the root that ConvertToStdXml looks for
            const string xsd = " xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\"", xsi = " xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\"";
            // The swap applies only where the xsd declaration directly precedes the xsi one;
            // otherwise the XML reaches ConvertToStdXml unchanged.
            if (text) data.SetData(typeof(string), ConvertToStdXml(xml.Replace(xsd + xsi, xsi + xsd)));
            // Passing true keeps the data on the clipboard after the application exits.
            Clipboard.SetDataObject(data, true);
        }

        /// <summary>
        /// Adds to the selected system what the clipboard holds for the selected folder.
        /// </summary>
        private void PasteNetworkItems(TreeNode node)
        {
            // Only folders, which have no tag, accept a paste; an item node does nothing.
            if (node.Tag != null) return;
            AmtSystem computer = SelectedSystem();
            if (node.Text == Resources.TreeNode_Filters)
            {
                // FromClipboard returns an empty array rather than null when nothing fits, so the
                // loop simply adds nothing.
                foreach (CircuitBreakerFilterType f in FromClipboard<CircuitBreakerFilterType>()) computer.CircuitBreaker.AddFilter(f);
            }
            else if (node.Text == Resources.TreeNode_Policies)
            {
                foreach (AmtCircuitBreaker.TotalCircuitBreakerPolicy p in FromClipboard<AmtCircuitBreaker.TotalCircuitBreakerPolicy>()) computer.CircuitBreaker.AddTotalPolicy(p);
            }
            else if (node.Text == Resources.TreeNode_Watchdogs)
            {
                foreach (AmtCompleteWatchdogAgent a in FromClipboard<AmtCompleteWatchdogAgent>()) computer.Watchdog.AddWatchdogAgent(a);
            }
            else return;
            // All three folders are rebuilt whatever was pasted, so any items a paste adds outside
            // the selected folder show as well.
            UpdateTreeFilters(computer);
            UpdateTreePolicies(computer);
            UpdateTreeWatchdogs(computer);
            mainTreeView_AfterSelect(this, null);
        }

        /// <summary>
        /// The items of T that the clipboard holds: one, all of a folder, or one as text in the standard form.
        /// </summary>
        private T[] FromClipboard<T>() where T : class
        {
            // The single-item form is tried first. The as cast yields null when the clipboard
            // holds something else, so the array form is tried next.
            T one = Utils.UnSerializeFromClipboard(typeof(T)) as T;
            T[] all = one != null ? new T[] { one } : Utils.UnSerializeFromClipboard(typeof(T[])) as T[];
            string text = Clipboard.GetDataObject()?.GetData(typeof(string)) as string;
            // Typed data wins over text. With neither present the result is an empty array, never
            // null, which callers loop over directly.
            if (all != null || text == null) return all ?? new T[0];
            // The standard text uses CBFilter and CBRuleSet as root elements, so they are renamed
            // to the element names the serializer expects for the filter and total-policy types.
            text = text.Replace("<CBFilter>", "<CircuitBreakerFilterType>").Replace("</CBFilter>", "</CircuitBreakerFilterType>");
            text = text.Replace("<CBRuleSet>", "<TotalCircuitBreakerPolicy>").Replace("</CBRuleSet>", "</TotalCircuitBreakerPolicy>");
            try
            {
                // Text that does not deserialize as T, for example a filter's text pasted into the
                // Policies folder, raises InvalidOperationException and yields no items.
                return new T[] { (T)Utils.Unserialize(text, typeof(T)) };
            }
            catch (InvalidOperationException)
            {
                return new T[0];
            }
        }

        /// <summary>
        /// Opens the system's console on its serial-over-LAN link.
        /// </summary>
        private void takeControlToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AmtSystem computer = SelectedSystem();
            if (computer == null) return;
            SerialHighDriver serial;
            try
            {
                // Only IO and socket errors from opening the link are shown to the user; any other
                // exception propagates.
                serial = new SerialHighDriver(computer.OpenSerialConsole());
            }
            catch (Exception ex) when (ex is IOException || ex is SocketException)
            {
                Utils.ErrorMessageBox(this, "Take Control", ex.Message);
                return;
            }
            TerminalForm terminal = new TerminalForm(computer, serial);
            terminal.Text = mainTreeView.SelectedNode.Text;
            // The terminal window owns the serial driver: closing the window closes the driver.
            terminal.FormClosed += delegate { serial.Close(); };
            // Started only once the close handler is attached, so the link is closed however the
            // window ends.
            serial.Start();
            terminal.Show(this);
        }
    }
}
