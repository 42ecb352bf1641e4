using System;
using System.Net;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using System.Collections;
using System.Diagnostics;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

using System.Windows.Forms;
using System.Threading;

using ManageabilityStack;
using ManageabilityControls;
using ManageabilityCommanderTool.Properties;

namespace ManageabilityCommanderTool
{
	public partial class MainForm : Form
	{
		//
		// This is a callback for ManageabilityStack system state change
		//
		private void SystemStateChangedHandler(AmtSystem system)
		{
			if (disposing) return;

			Debug.Assert(system != null);

			// Make sure we execute this on the main GUI thread
			AmtSystem.ObjectStateHandler d = new AmtSystem.ObjectStateHandler(SystemStateChangedHandlerEx);
			object[] objs ={ system };
			Debug.Assert(d != null);
			Debug.Assert(objs != null);

			try
			{
				Invoke(d, objs);
			}
			catch (Exception ex)
			{
				// Debug
                AmtDebugForm.LogEvent(this, AmtDebugForm.EventType.Error, "Error while changing system connection state", string.Format("EXCEPTION: {0} (type {1})\r\nEXCEPTION STACK: {2}", ex.Message, ex.GetType().ToString(), ex.StackTrace));
				Debug.Print("EXCEPTION: {0} (type {1})", ex.Message, ex.GetType().ToString());
				Debug.Print("EXCEPTION STACK: {0}", ex.StackTrace);
				Utils.ErrorMessageBox(this, "SystemStateChangedHandler", "A error occurred while updating the connection state of the Intel(R) AMT system.");
				if (system.State == AmtSystemObjState.Connected || system.State == AmtSystemObjState.Connecting) system.Disconnect();
			}
		}

		//
		// Handle the case where the connection state change for an AmtSystem
		//
		private void SystemStateChangedHandlerEx(AmtSystem computer)
		{
			// Lookup the tree node for this system
			TreeNode node = null;
			if (computer.MyComputer) { node = mainTreeView.Nodes[1]; } else { node = Utils.GetNodeWithTagRec(mainTreeView.Nodes[0], computer); }
			if (node == null) return;

			// Update the node name to reflect the user name
			if (computer.MyComputer == false) { node.Text = GetNodeName(node); }

			// Update the node icon
			int i = GetIconIndex(computer);
			node.ImageIndex = i;
			node.SelectedImageIndex = i;

			if (computer.State == AmtSystemObjState.Connected)
			{
				// Add the Asset if we have it
				if (node.Nodes.Count == 0)
				{
					ArrayList newTreeNodes = new ArrayList();

					if (computer.Assets != null)
					{
						TreeNode assets = new TreeNode(Resources.TreeNode_Hardware_Asset, 4, 5);
						newTreeNodes.Add(assets);
					}

					// Add the networking tree node
					if (computer.CircuitBreaker != null)
					{
						TreeNode networking = new TreeNode(Resources.TreeNode_Networking, 4, 5);
						newTreeNodes.Add(networking);

						// Add Networking sub-menus
						TreeNode filters = new TreeNode(Resources.TreeNode_Filters, 4, 5);
						TreeNode policies = new TreeNode(Resources.TreeNode_Policies, 4, 5);
						networking.Nodes.Add(filters);
						networking.Nodes.Add(policies);
						if ((Simplified == false) && (computer.Watchdog != null)) {
							TreeNode watchdogs = new TreeNode(Resources.TreeNode_Watchdogs, 4, 5);
							networking.Nodes.Add(watchdogs);
						}
						if (computer.CircuitBreaker.IsHeuristicSupported() == true) {
							TreeNode heuristics = new TreeNode(Resources.TreeNode_Heuristics, 4, 5);
							networking.Nodes.Add(heuristics);
						}
					}

					// If advance mode, add storage type node
					if ((Simplified == false) && (computer.Storage != null))
					{
						TreeNode storage = new TreeNode(Resources.TreeNode_Data_Storage, 4, 5);
						storage.Tag = computer.Storage;
						newTreeNodes.Add(storage);
					}

					// Add the event log
					if (computer.Events != null)
					{
						TreeNode eventLogs = new TreeNode(Resources.TreeNode_Event_Log, 4, 5);
						newTreeNodes.Add(eventLogs);

						// Add current event listener
						computer.Events.OnAlert += new AmtEventManager.AmtNetworkEventHandler(AmtNetworkEventSink);
					}

					// Add the audit log
					if (computer.AuditLog != null)
					{
						TreeNode auditLog = new TreeNode(Resources.TreeNode_Audit_Log, 4, 5);
						newTreeNodes.Add(auditLog);
					}

					node.Nodes.AddRange((TreeNode[])newTreeNodes.ToArray(typeof(TreeNode)));

					if (rootNode == null) 
					{
						computerRootNode.ExpandAll();
					}
				}
			}
			else
			{
				// This system is not connected, remove child nodes
				node.Nodes.Clear();

				// Clean-up memory objects if we are disconnected
				if (computer.State == AmtSystemObjState.Disconnected) {
					TerminalForm.DisposeRemotingForm(computer);
				}
			}

			if (DisplayedNode == node)
			{
				// Indicate that the selection state has changed
				mainTreeView_AfterSelect(this, null);
			}
		}

		// 
		// This is a callback for ManageabilityStack fetch data handler
		//
		public void FetchHandler(AmtSystem computer, object fetch)
		{
			if ((disposing == true) || (fetch == null)) return;

			// Make sure we execute this on the main GUI thread
			AmtSystem.FetchHandler d = new AmtSystem.FetchHandler(FetchHandlerEx);
			object[] objs ={ computer, fetch };
			Invoke(d, objs);
		}

		//
		// Handle the case where we fetched data from an AmtSystem
		//
		private void FetchHandlerEx(AmtSystem computer, object fetch)
		{
			try
			{
				// If this is the asset, update the asset node text
				if (fetch == computer.Assets) { UpdateTreeAssets(computer); }

				if (Simplified == false)
				{
					// If this is storage info, update the storage node
					if (fetch == computer.Storage) { UpdateTreeStorage(computer); }

					// If this is watchdogs, update the watchdog node
					if (fetch == computer.Watchdog) { UpdateTreeWatchdogs(computer); }
				}

				// If the event log changed for this computer and the event log is displayed, update the event log view.
				if (fetch == computer.Events && mainTreeView.SelectedNode != null && mainTreeView.SelectedNode.Parent != null && mainTreeView.SelectedNode.Parent.Tag == computer) { mainTreeView_AfterSelect(this, null); }
			
				// If this is a change to the general information of the computer
				if (fetch == computer.Info && mainTreeView.SelectedNode != null && mainTreeView.SelectedNode.Parent != null && mainTreeView.SelectedNode.Parent.Tag == computer) { mainTreeView_AfterSelect(this, null); }

				// If this is a change to the inverse console status for the computer
				if (fetch == computer.RemoteAccessAdmin && mainTreeView.SelectedNode != null && mainTreeView.SelectedNode.Tag != null && mainTreeView.SelectedNode.Tag == computer) { mainTreeView_AfterSelect(this, null); }

                // If this is policies or filters changing
                if (fetch == computer.CircuitBreaker)
                {
                    UpdateTreePolicies(computer);
                    UpdateTreeFilters(computer);
                }

				// If the storage block changed and that's selected, update the premissions view
				if(fetch.GetType() == typeof(AmtStorageBlock) && mainTreeView.SelectedNode != null && mainTreeView.SelectedNode.Tag == fetch) { mainTreeView_AfterSelect(this, null); }
			}
            catch (NullReferenceException Ex)
            {
                string stmp = Ex.Message;
                Debugger.Break();
            }
		}

		private void refreshWatchdogsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Get a pointer to the current node
			if (mainTreeView.SelectedNode == null) return;

			if ((mainTreeView.SelectedNode.Tag == null) &&
				(mainTreeView.SelectedNode.Text.CompareTo(Resources.TreeNode_Watchdogs) == 0))
			{
				AmtSystem computer = (AmtSystem)mainTreeView.SelectedNode.Parent.Parent.Tag;
				computer.Watchdog.ClearCache();
				UpdateTreeWatchdogs(computer);
			}
		}

		private void refreshStorageToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Get a pointer to the current node
			if (mainTreeView.SelectedNode == null) return;

			if ((mainTreeView.SelectedNode.Tag != null) &&
				(mainTreeView.SelectedNode.Tag.GetType() == typeof(AmtStorage)))
			{
				AmtSystem computer = (AmtSystem)mainTreeView.SelectedNode.Parent.Tag;
				computer.Storage.ClearCache();
				UpdateTreeStorage(computer);
			}
		}

		private void removeEnterpriseToolStripMenuItem_Click(Object sender, EventArgs e)
		{
			// Get a pointer to the current node
			if (mainTreeView.SelectedNode == null) return;

			if ((mainTreeView.SelectedNode.Tag == null) || 
				(mainTreeView.SelectedNode.Tag.GetType() != typeof(AmtEnterprise))) return;

			// Get the objects
			AmtSystem computer = (AmtSystem)mainTreeView.SelectedNode.Parent.Parent.Tag;
			AmtEnterprise enterprise = (AmtEnterprise)mainTreeView.SelectedNode.Tag;

			// This function should be called on the object to update the cache
			computer.Storage.RemoveEnterpriseEntry(enterprise);
            UpdateTreeStorage(computer);
		}

		private void removeApplicationToolStripMenuItem_Click(Object sender, EventArgs e)
		{
			// Get a pointer to the current node
			if (mainTreeView.SelectedNode == null) return;

			if ((mainTreeView.SelectedNode.Tag == null) || 
				(mainTreeView.SelectedNode.Tag.GetType() != typeof(AmtApplication))) return;

			// Get the objects
			AmtSystem computer = (AmtSystem)mainTreeView.SelectedNode.Parent.Parent.Parent.Tag;
			AmtApplication application = (AmtApplication)mainTreeView.SelectedNode.Tag;

			computer.Storage.RemoveApplication(application);
			UpdateTreeStorage(computer);
		}

		private void removeBlockToolStripMenuItem_Click(Object sender, EventArgs e)
		{
			// Get a pointer to the current node
			if (mainTreeView.SelectedNode == null) return;
			if ((mainTreeView.SelectedNode.Tag == null) || (mainTreeView.SelectedNode.Tag.GetType() != typeof(AmtStorageBlock))) return;

			// Get the objects
			AmtSystem computer = (AmtSystem)mainTreeView.SelectedNode.Parent.Parent.Parent.Parent.Tag;
			AmtStorageBlock amtBlock = (AmtStorageBlock)mainTreeView.SelectedNode.Tag;


			AmtStorageWrapper.AmtStorageStatus result = amtBlock.Remove();
			if (result == AmtStorageWrapper.AmtStorageStatus.Success)
			{

				UpdateTreeStorage(computer);
			}
			else
			{
				MessageBox.Show(this, string.Format(Resources.BlockRemovalError, result.ToString()),
					Resources.StorageBlocksTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		

		private void addEditEnterprisesToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Get a pointer to the current node
			if (mainTreeView.SelectedNode == null) return;

			if ((mainTreeView.SelectedNode.Tag != null) &&
				(mainTreeView.SelectedNode.Tag.GetType() == typeof(AmtStorage)))
			{
				AmtStorage storage = (AmtStorage)mainTreeView.SelectedNode.Tag;
				StorageEnterpriseForm enterpriseEditor = new StorageEnterpriseForm(storage);
				enterpriseEditor.ShowDialog(this);

				AmtSystem computer = (AmtSystem)mainTreeView.SelectedNode.Parent.Tag;
				UpdateTreeStorage(computer);
			}
		}

		private void allocateBlockToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Get a pointer to the current node
			if (mainTreeView.SelectedNode == null) return;
			if (mainTreeView.SelectedNode.Tag == null) { return; }

			// Figure out which items are selected
			AmtSystem computer = null;
			AmtStorage storage = null;
			AmtEnterprise enterprise = null;
			AmtApplication application = null;

			if (mainTreeView.SelectedNode.Tag.GetType() == typeof(AmtStorage))
			{
				storage = (AmtStorage)mainTreeView.SelectedNode.Tag;
				computer = (AmtSystem)mainTreeView.SelectedNode.Parent.Tag;
			}
			if (mainTreeView.SelectedNode.Tag.GetType() == typeof(AmtEnterprise))
			{
				enterprise = (AmtEnterprise)mainTreeView.SelectedNode.Tag;
				storage = (AmtStorage)mainTreeView.SelectedNode.Parent.Tag;
				computer = (AmtSystem)mainTreeView.SelectedNode.Parent.Parent.Tag;
			}
			if (mainTreeView.SelectedNode.Tag.GetType() == typeof(AmtApplication))
			{
				application = (AmtApplication)mainTreeView.SelectedNode.Tag;
				enterprise = (AmtEnterprise)mainTreeView.SelectedNode.Parent.Tag;
				storage = (AmtStorage)mainTreeView.SelectedNode.Parent.Parent.Tag;
				computer = (AmtSystem)mainTreeView.SelectedNode.Parent.Parent.Parent.Tag;
			}
			if (storage == null) return;

			// verify that the computer has at least 1 enterprise
			AmtEnterprise[] enterpriseEntries = storage.GetEnterpriseEntries();
			if ((enterpriseEntries == null) || (enterpriseEntries.Length == 0)) return;

			// Show storage allocation form
			AllocateStorageForm allocateForm = new AllocateStorageForm(storage, enterprise, application);
			if (allocateForm.ShowDialog(this) == DialogResult.OK)
			{
				UpdateTreeStorage(computer);
			}
		}

		private void showManageabilityStackDebugInfoToolStripMenuItem_Click(object sender, EventArgs e)
		{
			AmtDebugForm.ShowForm();
		}

		private void clearWebServicesCacheToolStripMenuItem_Click(object sender, EventArgs e)
		{
			ArrayList computers = Utils.GetNodeTagsofTypeRec(mainTreeView.Nodes[0], typeof(AmtSystem));
			if ((computers != null) && (computers.Count > 0))
			{
				foreach (AmtSystem computer in computers)
				{
					computer.ClearCache();
				}
			}
		}

		private void fetchWebServiceCacheToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// If this is already running, just exit
			if (FetchCacheThread != null) return;

			// Get list of nodes
			ArrayList computers = Utils.GetNodeTagsofTypeRec(mainTreeView.Nodes[0], typeof(AmtSystem));
			if ((computers != null) && (computers.Count > 0))
			{
				// Cache all of the Intel AMT enabled systems.
				FetchCacheThread = new Thread(new ParameterizedThreadStart(FetchAllCache));
				FetchCacheThread.Start(computers);
			}
		}

		void FetchAllCache(object computerlist)
		{
			ArrayList computers = (ArrayList)computerlist;
			foreach (AmtSystem computer in computers)
			{
				computer.FetchCache();
			}
			FetchCacheThread = null;
		}

		private void batchRemoteControlToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (rootNode == null) return;

			// Get list of nodes
			ArrayList amtSystemNodes = Utils.GetNodeTagsofType(rootNode, typeof(AmtSystem));

			// If the batch form is already open, send in the current systems, displayed and exit.
			if (batchForm != null && !batchForm.IsDisposed)
			{
				batchForm.SetSystems((AmtSystem[])amtSystemNodes.ToArray(typeof(AmtSystem)));
				batchForm.Activate();
				return;
			}

			// If no batch form yet, pass the current computer list and open
			batchForm = new BatchForm(this);
			batchForm.SetSystems((AmtSystem[])amtSystemNodes.ToArray(typeof(AmtSystem)));
			batchForm.Show();
		}

        private void alertViewerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AlertViewer.ShowAlertViewer(this);
        }

		// Manage the MPS Servers

		private void addMPSServerToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (rootNode == null) return;

			// Invoke the "Add MPS" dialog box
			AddMpsForm ams = new AddMpsForm();
			if (ams.ShowDialog(this) == DialogResult.OK)
			{
				// Create a new AmtMpsServer object along with the required node
				AmtMpsServer mps = new AmtMpsServer(ams.Hostname, ams.HttpPort, ams.SocksPort, ams.ForceIPOption, ams.IPAddress);
				AddMps(mps);

				// Save the settings back to local storage
				SaveSettings();
			}
		}

		//
		// This is a callback for ManageabilityStack network event handle
		//
		private void AmtNetworkEventSink(AmtEventManager source, AmtSystem system, AmtAlert alert)
		{
			// Make sure this is executed on the GUI thread
			object[] objs = { source, system, alert };
			Invoke(new AmtEventManager.AmtNetworkEventHandler(AmtNetworkEventSinkEx), objs);
		}

		//
		// This is a handler for ManageabilityStack network event handler
		//
		private void AmtNetworkEventSinkEx(AmtEventManager source, AmtSystem system, AmtAlert alert)
		{
			// Update receive even status
			eventToolStripStatusLabel.Visible = true;
			eventToolStripStatusLabel.Text = string.Format(Resources.MainForm_Rec_Alert_Format,
				alert.TrapSource.ToString(), alert.SequenceNumber);

			// If the selected node is "Event Log" and the event was delivered on the currently selected node
			if (mainTreeView.SelectedNode == null) return;
			if (mainTreeView.SelectedNode.Text.CompareTo(Resources.TreeNode_Event_Log) != 0) return;
			AmtSystem selectedSystem = (AmtSystem)mainTreeView.SelectedNode.Parent.Tag;
			if (selectedSystem != system) return;

			mainTreeView_AfterSelect(this, null);
		}

		//
		// This is a callback for all ManageabilityStack network event handle
		//
		private void AmtAllNetworkEventSink(IPEndPoint endpoint, AmtAlert alert)
		{
			object[] objs = { endpoint, alert };
			Invoke(new AmtTrapListener.AmtNetworkEventHandler(AmtAllNetworkEventSinkEx), objs);
		}

		//
		// This is a handler of all ManageabilityStack network event handler
		//
		private void AmtAllNetworkEventSinkEx(IPEndPoint endpoint, AmtAlert alert)
		{
			// Update receive event status
            eventToolStripStatusLabel.Visible = true;
            eventToolStripStatusLabel.Text = string.Format(Resources.MainForm_Rec_Alert_Format, 
                alert.TrapSource.ToString(), alert.SequenceNumber);
		}

        private void displayToolTipsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Settings.Default.ToolTips = mainToolTip.Active = displayToolTipsToolStripMenuItem.Checked;
        }

		//
		// Updates the current AMT menu to the current system data
		//
		private void userPanelUpdate_Click(object sender, EventArgs e)
		{
			mainTreeView_AfterSelect(this, null);
		}

		//
		// Server certificate validation
		//
		private bool RemoteCertificateValidationCallbackSink(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
		{
			if (sender.GetType() == typeof(HttpWebRequest))
			{
				HttpWebRequest req = (HttpWebRequest)sender;
				X509Certificate2[] x5092 = new X509Certificate2[chain.ChainElements.Count];
				for (int i = 0; i < chain.ChainElements.Count; i++)
				{
					x5092[i] = (X509Certificate2)chain.ChainElements[i].Certificate;
				}
				if (req.ConnectionGroupName != null) {
					AmtSystem.AddTlsCertificateCache(req.ConnectionGroupName, x5092);
				}
			}

			// All certificates are accepted, the chain is kept in the certificate cache.
			return true;
		}

		//
		// Shows the form for the management of certificates
		// 
		private void certificateManagerToolStripMenuItem_Click(object sender, EventArgs e)
		{
			CertificateManagerForm certmgrform = new CertificateManagerForm();
			certmgrform.ShowDialog(this);
			CertificateOperations.AllTrustedRootsToPemFile(Path.Combine(Application.StartupPath, "Trusted Root Certificates.pem"));
		}

		//
		// Save the computer list
		//
		private void saveComputersToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Stop if there is no tree
			if (rootNode == null) return;

			// Setup the save file dialog
			saveFileDialog.Title = Resources.SaveIntelAmtComputers;
			saveFileDialog.DefaultExt = "xml";
			saveFileDialog.FileName = Resources.DefaultComputerFilename;
			saveFileDialog.Filter = Resources.XmlFileFilter;

			// Ask the user a file, save the list
			if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
			{
				ArrayList computerSaveList = new ArrayList();
				foreach (TreeNode node in rootNode.Nodes)
				{
					if (node.Tag.GetType() == typeof(AmtSystem))
					{
						AmtSystem amtSystem = (AmtSystem)node.Tag;
						computerSaveList.Add(new AmtSerialSystemSettings(amtSystem));
					}
                    else if (node.Tag.GetType() == typeof(AmtMpsServer))
                    {
                        AmtMpsServer amtMpsSystem = (AmtMpsServer)node.Tag;
                        computerSaveList.Add(new AmtSerialSystemSettings(amtMpsSystem));
                    }
				}

				// Save file
				FileStream file = new FileStream(saveFileDialog.FileName, FileMode.Create);
				byte[] b = Encoding.UTF8.GetBytes(Utils.Serialize(computerSaveList.ToArray(typeof(AmtSerialSystemSettings)), typeof(AmtSerialSystemSettings[])));
				file.Write(b, 0, b.Length);
				file.Close();
			}
		}

		//
		// Load the computer list
		//
		private void loadComputersToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Setup the open file dialog
			openFileDialog.Title = Resources.OpenIntelAmtComputers;
			openFileDialog.DefaultExt = "xml";
			openFileDialog.FileName = Resources.DefaultComputerFilename;
			openFileDialog.Filter = Resources.XmlFileFilter;

			// Ask the user a file, load the list
			if (openFileDialog.ShowDialog(this) == DialogResult.OK)
			{
				FileStream file;
				try
				{
					file = new FileStream(openFileDialog.FileName, FileMode.Open);
				}
				catch (Exception ex)
				{
					Utils.FileErrorMessageBox(this, ex);
					return;
				}

				// Read the entire file and decode as a serialized object
				byte[] b = new byte[file.Length];
                file.Read(b, 0, (int)file.Length);
				file.Close();
				string xml = Encoding.UTF8.GetString(b);

				// Deserialize the data into the proper objects
				AmtSerialSystemSettings[] computerSaveList = (AmtSerialSystemSettings[])Utils.Unserialize(xml, typeof(AmtSerialSystemSettings[]));

				foreach (AmtSerialSystemSettings computerSaveItem in computerSaveList)
				{
                    // if the saved entry is an MPS server
                    if (computerSaveItem.MPS && computerSaveItem.Hostname.Equals("~~MPS~~"))
                    {
                        // Create the AMT MPS structure, we may need this if we want to flag active systems
                        AmtMpsServer mps = computerSaveItem.GetMPS();

                        if (mps != null)
                            AddMps(mps);
                    }
                    else
                    {
                        AddComputer(computerSaveItem.GetSystem());
                    }
				}
			}
		}

		private void mainTreeView_KeyDown(object sender, KeyEventArgs e)
		{
			// If the "Delete" key is hit, remove the selected item.
			if (e.KeyCode == Keys.Delete)
			{
				ToolStripMenuItem menuItem = null;
 
				// Get the selected node
				TreeNode selectedNode = mainTreeView.SelectedNode;
				if (selectedNode == null) return;

                // Check if we have a DELETE selection
                if (selectedNode.Tag != null && selectedNode.Tag.GetType() == typeof(AmtWatchdogAgent))
                    menuItem = removeWatchdogToolStripMenuItem;
           
                if (selectedNode.Tag != null && selectedNode.Tag.GetType() == typeof(AmtEnterprise))
                    menuItem = removeEnterpriseToolStripMenuItem;

                if (selectedNode.Tag != null && selectedNode.Tag.GetType() == typeof(AmtApplication))
                    menuItem = removeApplicationToolStripMenuItem;

                if (selectedNode.Tag != null && selectedNode.Tag.GetType() == typeof(AmtStorageBlock))
                    menuItem = removeBlockToolStripMenuItem;

                if (selectedNode.Tag != null && selectedNode.Tag.GetType() == typeof(CircuitBreakerPolicyInfoType))
                    menuItem = removePolicyToolStripMenuItem;

                if (menuItem != null && MessageBox.Show(this, Resources.RemoveSelectedItem, Resources.Remove, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    menuItem.PerformClick();
                    e.Handled = true;
                    return;
                }

                if (selectedNode.Tag != null && selectedNode.Tag.GetType() == typeof(AmtSystem))
            	    menuItem = removeSystemToolStripMenuItem;

                if (selectedNode.Tag != null && selectedNode.Tag.GetType() == typeof(CircuitBreakerFilterInfoType))
            	    menuItem = removeFilterToolStripMenuItem;

                if (menuItem != null)
                {
                    menuItem.PerformClick();
                    e.Handled = true;
                    return;
                }
			}

			// Copy command
			if (e.KeyData == (Keys.C | Keys.Control))
			{
				copyToolStripMenuItem_Click(this, null);
				e.Handled = true;
			}

			// Paste command
			if (e.KeyData == (Keys.V | Keys.Control))
			{
				pasteToolStripMenuItem_Click(this, null);
				e.Handled = true;
			}
		}

		string ConvertToStdXml(string xml)
		{
			xml = xml.Replace("<CircuitBreakerFilterType xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">", "<CBFilter>");
			xml = xml.Replace("<CircuitBreakerFilterType>", "<CBFilter>");
			xml = xml.Replace("</CircuitBreakerFilterType>", "</CBFilter>");
			xml = xml.Replace(" xmlns=\"http://schemas.intel.com/2004/12/management/PC/CircuitBreaker\"", "");

			xml = xml.Replace("<TotalCircuitBreakerPolicy xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">", "<CBRuleSet>");
			xml = xml.Replace("</TotalCircuitBreakerPolicy>", "</CBRuleSet>");

			return xml;
		}
	}
}
