/*
 * Shows the results of diagnostic queries in a list view, in one of three modes picked by the
 * constructor. In local mode, queries run on this machine on a worker thread. In interactive mode,
 * queries go out as SerialHighDriver data blocks and the replies are shown as they arrive. In
 * offline mode, ManagementData snapshots loaded from bytes, XML or a file are replayed. A combo
 * selection raises PendingRequests and routes the request by mode; results reach
 * DisplayManagementDataEx on the GUI thread, which redraws the table and lowers the count. In
 * interactive mode, Load starts provider discovery, whose replies rebuild the combo box, and
 * FormClosing removes the event handlers the serial constructor added.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Threading;

using ManageabilityStack;


namespace ManageabilityControls
{
    public partial class DiagnosticViewerForm : Form
    {
        /// <summary>
        /// Set only by the serial constructor; while it is watched, any state other than Online
        /// closes the form.
        /// </summary>
        private AmtSystem computer = null;
        /// <summary>
        /// Non-null means interactive mode for UpdateStatusLabel and for selection routing; opening
        /// a file sets it to null, which switches the form to offline mode.
        /// </summary>
        private SerialHighDriver serial = null;
        /// <summary>
        /// Checked before serial everywhere, so local mode wins even while a serial link is still
        /// set, as after New.
        /// </summary>
        private bool local = false;
        /// <summary>
        /// Count of requests sent but not yet displayed, shown in the status label; each send
        /// raises it, and DisplayManagementDataEx or the null branch of WmiLocalRead lowers it.
        /// </summary>
        private int PendingRequests = 0;
        /// <summary>
        /// Snapshots replayed in offline mode: filled by the byte and XML constructors or by Open,
        /// cleared by New, and written by Save.
        /// </summary>
        private ManagementData[] offLineCache = null;
        /// <summary>
        /// Starts true and is cleared in Load, so ProcessDataBlockHandler ignores blocks that
        /// arrive before the form has loaded.
        /// </summary>
        private bool disposed = true;

        /// <summary>
        /// Maps each provider name to the string[] of query names from its GetQueries reply; a
        /// non-empty table makes UpdateComboBox list provider queries instead of snapshots.
        /// </summary>
        private Hashtable AF_ProvidersQueries = new Hashtable();
        /// <summary>
        /// Provider names from the GetNames reply; the entry at index i is matched to replies with
        /// sequence 10001 + i.
        /// </summary>
        private String[] AF_Providers = null;

        /// <summary>
        /// Copy of the designer's combo items, taken right after InitializeComponent, so New can
        /// restore that list after UpdateComboBox has replaced it.
        /// </summary>
        private ArrayList possibleQueries;

        /// <summary>
        /// Last composed query string in the form "WMI|...".
        /// </summary>
        private string customQuery;
        
        /// <summary>
        /// Local mode: the combo keeps the designer's query list, and choosing an entry runs it as
        /// a local WMI query.
        /// </summary>
        public DiagnosticViewerForm()
        {
            local = true;
            InitializeComponent();
            possibleQueries = new ArrayList(customRequestComboBox.Items);
            UpdateStatusLabel();
        }

        /// <summary>
        /// Offline mode from a binary snapshot buffer; the combo lists one item for each snapshot.
        /// </summary>
        public DiagnosticViewerForm(byte[] buf)
        {
            local = false;
            InitializeComponent();
            possibleQueries = new ArrayList(customRequestComboBox.Items);

            offLineCache = ManagementData.GetFromBinary(buf);
            UpdateComboBox();
            UpdateStatusLabel();
        }

        /// <summary>
        /// Offline mode from XML text; the combo lists one item for each snapshot, as with the
        /// binary constructor.
        /// </summary>
        public DiagnosticViewerForm(string xml)
        {
            local = false;
            InitializeComponent();
            possibleQueries = new ArrayList(customRequestComboBox.Items);

            offLineCache = ManagementData.GetFromXml(xml);
            UpdateComboBox();
            UpdateStatusLabel();
        }

        /// <summary>
        /// Interactive mode: New and Open are hidden, and a non-null title is appended to the
        /// caption after " - ". Both subscriptions made here are removed in FormClosing.
        /// </summary>
        public DiagnosticViewerForm(SerialHighDriver serial, string title, AmtSystem computer)
        {
            local = false;
            InitializeComponent();
            if (title != null) this.Text = this.Text + " - " + title;
            possibleQueries = new ArrayList(customRequestComboBox.Items);

            this.newToolStripMenuItem.Visible = false;
            this.openToolStripMenuItem.Visible = false;

            this.computer = computer;
            this.serial = serial;

            // We want to know when the computer state changes so we can react correctly
            if (computer != null) computer.OnStateChanged += new AmtSystem.ObjectStateHandler(SystemStateChangedHandler);
            // We want to process received data blocks
            if (serial != null) serial.ProcessDataBlockEvent += ProcessDataBlockHandler;

            UpdateStatusLabel();
        }

        /// <summary>
        /// Runs on the thread that raises the event; Invoke moves the work to the GUI thread, and
        /// any exception, such as one from invoking on a form whose handle is gone, is dropped.
        /// </summary>
        private void SystemStateChangedHandler(AmtSystem computer)
        {
            try
            {
                // Recall with an udpate status
                this.Invoke(new AmtSystem.ObjectStateHandler(SystemStateChangedHandlerEx), new object[] { computer });
            }
            catch (Exception) { }
        }

        private void SystemStateChangedHandlerEx(AmtSystem computer)
        {
            // Closing runs FormClosing, which unsubscribes from the state and data events.
            if (computer.State != AmtSystemObjState.Online) Close();
        }

        /// <summary>
        /// Clearing the flag lets data blocks through. In interactive mode it sends GetNames with
        /// sequence 10000, whose reply starts the provider discovery chain in
        /// ProcessDataBlockHandlerEx.
        /// </summary>
        private void DiagnosticViewerForm_Load(object sender, EventArgs e)
        {
            if (this.Owner != null) this.Icon = this.Owner.Icon;
            UpdateStatusLabel();
            disposed = false;
            if (serial != null)
            {
                SOLQuery query = new SOLQuery("DiagnosticAgent", "GetNames", null);
                query.Sequence = 10000;
                serial.WriteDataBlock("DIAG", query.Serialize());
            }
        }

        /// <summary>
        /// Runs on the serial driver's thread; only the four-character names "WMIQ" and "DIAG"
        /// pass, and Invoke holds the caller until the GUI thread has handled the block.
        /// </summary>
        private void ProcessDataBlockHandler(SerialHighDriver sender, string name, byte[] data)
        {
            if (name.Length != 4) return;
            if (!(name.Equals("WMIQ") || name.Equals("DIAG"))) return;

            // Recall with an udpate status
            if (disposed == false)
            {
                this.Invoke(new SerialHighDriver.ProcessDataBlockHandler(ProcessDataBlockHandlerEx), new object[] { sender, name, data });
            }
        }

        private void ProcessDataBlockHandlerEx(SerialHighDriver sender, string name, byte[] data)
        {
            if (name.Equals("WMIQ"))
            {
                // A WMIQ block carries a binary ManagementData array, and only its first element
                // is shown.
                DisplayManagementData(ManagementData.GetFromBinary(data)[0]);
            }
            else if (name.Equals("DIAG"))
            {
                // Replies with a non-zero HRESULT are dropped without being displayed. The checks
                // below then run in order: XML data first, whatever its sequence, then sequence
                // 10000, then 10001 to 10999.
                SOLResponse response = new SOLResponse(data);
                if (response.HRESULT != 0) return;

                // Check if it's a WMI response
                if ((response.XmlData != null) && (response.XmlData.Length > 0))
                {
                    DisplayManagementData(response.XmlData[0]);
                    return;
                }

                // Check if we got the software list
                if ((response.Sequence == 10000) && (response.StringData != null) && (response.StringData.Length > 0))
                {
                    // Clear al our state
                    AF_ProvidersQueries.Clear();

                    // Save the Outpost Tools Guardpost software names in a variable
                    AF_Providers = response.StringData;

                    // Get the Outpost Tools Guardpost software queries
                    for (int i=0; i<AF_Providers.Length; i++)
                    {
                        // Example: providers ["A", "B"] are sent GetQueries with sequences 10001
                        // and 10002, so each reply can be tied back to its provider.
                        SOLQuery query = new SOLQuery(AF_Providers[i], "GetQueries", null);
                        query.Sequence = (ushort)(10001 + i);
                        serial.WriteDataBlock("DIAG", query.Serialize());
                    }

                    return;
                }

                // Check if we got a set of queries
                if ((10000 < response.Sequence) && (response.Sequence < 11000) && (AF_Providers != null))
                {
                    // Example: sequence 10003 stores its list under AF_Providers[2]. Replies at
                    // 11000 or above are not treated as query lists. A reply with no strings counts
                    // as an empty list.
                    AF_ProvidersQueries[AF_Providers[response.Sequence - 10001]] = response.StringData ?? new string[0];
                    // The combo is rebuilt only when the reply for the last provider index
                    // arrives, for example sequence 10003 when there are three providers; earlier
                    // replies are only stored.
                    if ((response.Sequence - 10001 == AF_Providers.Length - 1)) UpdateComboBox();
                    return;
                }
            }
        }

        delegate void DisplayManagementDataHandler(ManagementData mdata);
        /// <summary>
        /// Callable from any thread; when it is called on the GUI thread, Invoke runs
        /// DisplayManagementDataEx directly.
        /// </summary>
        private void DisplayManagementData(ManagementData mdata)
        {
            // Recall to make sure this executes in the GUI's thread
                this.Invoke(new DisplayManagementDataHandler(DisplayManagementDataEx), new object[] { mdata });
        }

        /// <summary>
        /// Each call counts as one answered request and lowers PendingRequests; New raises the count
        /// for the call it makes to clear the table.
        /// </summary>
        private void DisplayManagementDataEx(ManagementData mdata)
        {
            // If the request in empty
            if ((mdata == null) || (mdata.Data == null) || (mdata.Data.Length == 0))
            {
                // A null or empty result clears the table but still counts as an answered request
                // below.
                customListView.Columns.Clear();
                customListView.Items.Clear();
            }
            else if (mdata.Data.Length == 1)
            {
                // If the answer has only one line
                customListView.Columns.Clear();
                customListView.Items.Clear();
                // A single row is shown turned on its side: one list row per key, with the key
                // under Name and the value, cast to string, under Value.
                ColumnHeader nameCol = new ColumnHeader();
                nameCol.Text = "Name"; nameCol.Width = 150;
                customListView.Columns.Add(nameCol);
                ColumnHeader valueCol = new ColumnHeader();
                valueCol.Text = "Value";
                customListView.Columns.Add(valueCol);
                valueCol.Width = 350;

                Hashtable value = mdata.Data[0];
                foreach(string key in value.Keys)
                {
                    ListViewItem item = new ListViewItem(new string[] { key, (string)value[key] });
                    customListView.Items.Add(item);
                }
            }
            else
            {
                // If the answer has multiple lines
                customListView.Columns.Clear();
                customListView.Items.Clear();
                // Columns come from the first row's keys in Hashtable order. Example: keys Name
                // and State give two columns, and each row's item text is row["Name"] with
                // row["State"] as a subitem; a row without a key gets a null cell.
                Hashtable firstRow = mdata.Data[0];
                foreach (string key in firstRow.Keys)
                {
                    ColumnHeader col = new ColumnHeader();
                    col.Text = key; col.Width = 150;
                    customListView.Columns.Add(col);
                }

                ArrayList itemsList = new ArrayList();
                foreach (Hashtable hashtable in mdata.Data)
                {
                    ListViewItem item = new ListViewItem();
                    int c = 0;
                    foreach(ColumnHeader col in customListView.Columns)
                    {
                        if (c == 0)
                        {
                            item.Text = (string)hashtable[col.Text];
                        }
                        else
                        {
                            item.SubItems.Add((string)hashtable[col.Text]);
                        }
                        c++;
                    }
                    itemsList.Add(item);
                }
                customListView.Items.AddRange((ListViewItem[])itemsList.ToArray(typeof(ListViewItem)));
            }

            // Runs for every branch, including the clear, so each call balances exactly one raise.
            PendingRequests--; UpdateStatusLabel();
        }

        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void UpdateStatusLabel()
        {
            // Example: with serial set and two pending requests, the label reads "Interactive
            // Mode, 2 pending requests."; with zero pending, no count suffix is added.
            string status = "";
            if (local == true) { status = "Local Mode"; }
            else if (this.serial != null) status = "Interactive Mode"; else status = "Offline Mode";
            if (PendingRequests == 1) { status += ", 1 pending request."; }
            if (PendingRequests > 1) { status += string.Format(", {0} pending requests.", PendingRequests); }
            mainToolStripStatusLabel.Text = status;
            // DoEvents lets the label repaint before a send or query that follows on the same
            // thread.
            Application.DoEvents();
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (openFileDialog.ShowDialog(this) != DialogResult.OK) return;

            ManagementData[] snapshots = null;
            FileInfo f = new FileInfo(this.openFileDialog.FileName);
            // The extension match is case-sensitive. Any other extension leaves snapshots null, and the
            // current mode and cache stay as they were.
            if (f.Extension.Equals(".xml"))
            {
                // Load the local XML file
                FileStream stream = null;
                try { stream = new FileStream(this.openFileDialog.FileName, FileMode.Open); }
                catch (Exception ex) { Utils.FileErrorMessageBox(this, ex); return; }

                // The whole file is read with a single Read call into a buffer sized to the file
                // length.
                byte[] buf = new byte[stream.Length];
                stream.Read(buf, 0, buf.Length);
                stream.Close();

                snapshots = ManagementData.GetFromXml(Encoding.UTF8.GetString(buf));
            }
            else if (f.Extension.Equals(".bin"))
            {
                // Load the local binary file
                FileStream stream = null;
                try { stream = new FileStream(this.openFileDialog.FileName, FileMode.Open); }
                catch (Exception ex) { Utils.FileErrorMessageBox(this, ex); return; }

                byte[] buf = new byte[stream.Length];
                stream.Read(buf, 0, buf.Length);
                stream.Close();

                snapshots = ManagementData.GetFromBinary(buf);
            }

            // The mode changes only after a successful parse; clearing local and serial makes
            // selections replay the cached snapshots.
            if (snapshots != null)
            {
                offLineCache = snapshots;
                local = false;
                serial = null;
                UpdateStatusLabel();
                UpdateComboBox();
            }
        }

        /// <summary>
        /// Returns to local mode with the designer's query list; serial is left as it is, but
        /// UpdateStatusLabel and the selection handler check local first.
        /// </summary>
        private void newToolStripMenuItem_Click(object sender, EventArgs e)
        {
            offLineCache = null;
            local = true;
            customRequestComboBox.Items.Clear();
            customRequestComboBox.Items.AddRange((string[])possibleQueries.ToArray(typeof(string)));
            customRequestComboBox.Enabled = true;
            UpdateStatusLabel();

            // Call the new display function with no data to clear the form; it lowers the count
            // raised here.
            PendingRequests++;
            DisplayManagementDataEx(null);
        }

        /// <summary>
        /// Provider queries take priority over snapshots whenever any provider list has been
        /// stored.
        /// </summary>
        private void UpdateComboBox()
        {
            // Outpost Tools Guardpost
            if (AF_ProvidersQueries.Count > 0)
            {
                ArrayList providerItems = new ArrayList();

                // Go thru all the providers and build the possible query list, only add the "Get*" ones
                foreach (string providerKey in AF_ProvidersQueries.Keys)
                {
                    string[] providerQueries = (string[])AF_ProvidersQueries[providerKey];
                    foreach(string query in providerQueries)
                    {
                        // Only names starting with "Get" are kept, with case-sensitive matching.
                        // Handle 1 marks a provider query and Tag holds the provider name.
                        // Example: provider "X" with ["GetDisks", "SetMode"] adds one item,
                        // GetDisks.
                        if (query.StartsWith("Get")) providerItems.Add(new Utils.DropDownItem(query, 1, providerKey));
                    }
                }

                customRequestComboBox.Items.Clear();
                customRequestComboBox.Items.AddRange((Utils.DropDownItem[])providerItems.ToArray(typeof(Utils.DropDownItem)));
                customRequestComboBox.Enabled = customRequestComboBox.Items.Count > 0;
                // No item is selected here, so nothing is sent until the user picks one.
                return;
            }

            // Generic WMI
            ArrayList snapshotItems = new ArrayList();
            if (this.offLineCache != null)
            {
                foreach (ManagementData md in offLineCache)
                {
                    if (md.WmiQuery != null)
                    {
                        // Handle 0 marks a snapshot; Tag holds the ManagementData, and the label
                        // falls back to QueryDetail when WmiQuery is null.
                        snapshotItems.Add(new Utils.DropDownItem(md.WmiQuery, 0, md));
                    }
                    else
                    {
                        snapshotItems.Add(new Utils.DropDownItem(md.QueryDetail, 0, md));
                    }
                }
            }
            customRequestComboBox.Items.Clear();
            customRequestComboBox.Items.AddRange((Utils.DropDownItem[])snapshotItems.ToArray(typeof(Utils.DropDownItem)));
            customRequestComboBox.Enabled = customRequestComboBox.Items.Count > 0;
            // Selecting index 0 raises SelectedIndexChanged, so the first snapshot is shown at
            // once.
            if (customRequestComboBox.Items.Count > 0) customRequestComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Routes by mode: local mode starts a worker; serial mode sends a provider item as DIAG or
        /// plain text as WMIQ; offline mode shows the cached snapshot directly.
        /// </summary>
        private void customRequestComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (customRequestComboBox.SelectedItem == null)
            {
                customListView.Columns.Clear();
                customListView.Items.Clear();
                return;
            }

            if (local == true)
            {
                String wmiQuery = customRequestComboBox.Text;
                // Example: "Win32_Process" becomes "|Win32_Process", giving "WMI||Win32_Process";
                // text that already holds '|', such as "A|B", gives "WMI|A|B".
                if (wmiQuery.IndexOf('|') < 0) wmiQuery = "|" + wmiQuery;
                customQuery = "WMI|" + wmiQuery;
                PendingRequests++; UpdateStatusLabel();

                // The worker is handed the query, so a later selection cannot change it before it
                // is read.
                new Thread(WmiLocalRead).Start(customQuery);
                return;
            }

            // A DropDownItem whose Handle is not 1, such as a snapshot item, sends nothing in this
            // mode.
            if (this.serial != null)
            {
                // If this is a complex value object, cast it
                if (customRequestComboBox.SelectedItem.GetType() == typeof(Utils.DropDownItem))
                {
                    Utils.DropDownItem wmiquery = (Utils.DropDownItem)customRequestComboBox.SelectedItem;

                    // Interactive mode, prefetch commands
                    if (wmiquery.Handle == 1)
                    {
                        PendingRequests++; UpdateStatusLabel();

                        // Create the SOL command using the provider and the query
                        SOLQuery query = new SOLQuery((string)wmiquery.Tag, wmiquery.Text, null);
        
                        // Send the command directly, the response will display it
                        serial.WriteDataBlock("DIAG", query.Serialize());
                        return;
                    }
                }
                else
                {
                    // Interactive mode, custom command
                    PendingRequests++; UpdateStatusLabel();

                    if (customRequestComboBox.Text.IndexOf("|") >= 0)
                    {
                        customQuery = "WMI|" + customRequestComboBox.Text;
                    }
                    else
                    {
                        customQuery = "WMI||" + customRequestComboBox.Text;
                    }
                    // The query travels in the block name after "WMIQ|", with no payload.
                    serial.WriteDataBlock("WMIQ|" + customQuery, null);
                    return;
                }
            }
           else
            {
                // Local file mode
                ManagementData md = (ManagementData)((Utils.DropDownItem)customRequestComboBox.SelectedItem).Tag;
                // The count is raised so that the decrement in DisplayManagementDataEx balances.
                PendingRequests++; UpdateStatusLabel();
                DisplayManagementDataEx(md);
            }
        }

        /// <summary>
        /// Runs on a worker thread. A null result leaves the table unchanged and only ends the
        /// pending request.
        /// </summary>
        void WmiLocalRead(object query)
        {
                // Perform a local WMI query
                ManagementData md = ManagementData.GetWmiQuery((string)query);
                // DisplayManagementData marshals the result to the GUI thread; the null branch
                // uses Invoke for the same reason.
                if (md != null) DisplayManagementData(md);
                else this.Invoke((MethodInvoker)delegate { PendingRequests--; UpdateStatusLabel(); });
        }

        /// <summary>
        /// Writes whatever offLineCache currently holds, in the format given by the extension; any
        /// other extension writes nothing.
        /// </summary>
        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (saveFileDialog.ShowDialog(this) != DialogResult.OK) return;
            FileInfo f = new FileInfo(this.saveFileDialog.FileName);
            if (f.Extension.Equals(".xml"))
            {
                // Save as XML
                FileStream stream = null;
                try { stream = new FileStream(this.saveFileDialog.FileName, FileMode.Create); }
                catch (Exception ex) { Utils.FileErrorMessageBox(this, ex); return; }

                byte[] b = Encoding.UTF8.GetBytes(ManagementData.ToXml(offLineCache));
                stream.Write(b, 0, b.Length);
                stream.Close();
            }
            else if (f.Extension.Equals(".bin"))
            {
                // Save as binary
                FileStream stream = null;
                try { stream = new FileStream(this.saveFileDialog.FileName, FileMode.Create); }
                catch (Exception ex) { Utils.FileErrorMessageBox(this, ex); return; }

                byte[] b = ManagementData.ToBinary(offLineCache);
                stream.Write(b, 0, b.Length);
                stream.Close();
            }
        }

        private void DiagnosticViewerForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // We are not interested in receiving state changes or data blocks is this door.
            if (computer != null) computer.OnStateChanged -= new AmtSystem.ObjectStateHandler(SystemStateChangedHandler);
            // A new delegate with the same target and method removes the matching subscription, so
            // each handler added in the serial constructor is detached.
            if (serial != null) serial.ProcessDataBlockEvent -= ProcessDataBlockHandler;
        }

        private void ManageabilityOutpostToolGuardpostToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The two compatibility items are kept mutually exclusive by setting one and clearing
            // the other.
            ManageabilityOutpostToolGuardpostToolStripMenuItem.Checked = true;
            intelAgentFondationToolStripMenuItem.Checked = false;
        }

        private void intelAgentFondationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ManageabilityOutpostToolGuardpostToolStripMenuItem.Checked = false;
            intelAgentFondationToolStripMenuItem.Checked = true;
        }

        private void getAllServiceInformationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (serial != null)
            {
                // The reply is shown through the XmlData path, which runs before any sequence
                // check, so this query needs no sequence of its own.
                SOLQuery query = new SOLQuery("IntelDP.Win32ServiceInfo", "Get All Win32 Service Information", null);
                PendingRequests++; UpdateStatusLabel();
                serial.WriteDataBlock("DIAG", query.Serialize());
            }
        }
    }
}
