/*
 * Runs the main window: a tree with configuration-server nodes and a Network node, plus tab pages
 * for each area. The constructor builds the fixed nodes and rebuilds saved computers from the
 * per-user application registry key. MainForm_Load then restores field values, the hello message
 * list and the provisioning server state from that key, opens the two certificate stores and
 * installs the process-wide certificate validation callback. MainForm_FormClosing writes that
 * state back, closes the stores, and detaches, disconnects and disposes each AmtSystem under the
 * Network node. Computers join the tree through AddComputer, which hangs each AmtSystem on its
 * node's Tag and subscribes the form to its state-change and fetch events.
 */
extern alias SystemSecurity;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Net;

using ManageabilityControls;
using ManageabilityStack;

namespace ManageabilityDirectorTool
{
	public partial class MainForm : System.Windows.Forms.Form
	{
		#region GUI Component Variables

		/// <summary>
		/// Network node, added to the tree after provisioningServerNode. AmtSystem objects hang
		/// under it as node Tags; the 20-computer limit in AddComputer and the shutdown loop in
		/// FormClosing both find computers from here.
		/// </summary>
		public TreeNode rootNode;

		// Provisioning Server
		TreeNode provisioningKeysNode;
		TreeNode zeroTouchNode;
		/// <summary>
		/// Top-level node added before rootNode, so it sits above the Network node. The constructor
		/// gives it four children (certificates, templates, one-touch, zero-touch), each using
		/// image 4 normally and image 5 when selected.
		/// </summary>
		TreeNode provisioningServerNode;
		TreeNode certificatesNode;
		/// <summary>
		/// Public, unlike its sibling nodes, so code outside this class can reach the templates
		/// branch.
		/// </summary>
		public TreeNode securityTemplatesNode;
		// Manageability stack discovery module
		private AmtDiscovery discovery = new AmtDiscovery();

		/// <summary>
		/// Set to true as the very first step of MainForm_FormClosing, so it is already true while
		/// the stores close and the computers disconnect.
		/// </summary>
		bool disposing = false;
		/// <summary>
		/// This returns the admin password text box contents as typed, in clear text. The same
		/// value is kept, encrypted for the current user, in the "ZtcAdminPassword" registry entry
		/// and loaded in MainForm_Load.
		/// </summary>
		public string GetZtcPassword
		{
			get
			{
				// Reads the control directly, so the result includes any edit made since load
				// rather than the copy kept in the registry.
				return this.adminPasswordMaskedTextBox.Text;
			}
		}

		// Provisioning Server code
		public AmtProvisioningKeyStore provisioningKeyStore = null;
		/// <summary>
		/// Non-null is what FormClosing saves as the ProvisioningServer flag, so the server is
		/// restored on the next start only if this was set at close.
		/// </summary>
		public AmtHelloServer helloServer = null;
		public HelloViewerForm provisioningServerForm = null;

		/// <summary>
		/// Personal store of the current user. It stays null until MainForm_Load opens it
		/// read-write, and FormClosing closes it before anything else is saved.
		/// </summary>
		public X509Store CertificateStore = null;
		/// <summary>
		/// Trusted root store of the current user, opened and closed together with
		/// CertificateStore.
		/// </summary>
		public X509Store CertificateRootStore = null;

		/// <summary>
		/// Captured in the constructor right after InitializeComponent, so it holds the designer
		/// height and the group box can be restored to it after a resize.
		/// </summary>
		int securityProfileGroupBoxHeight = 0;
		int securitySettingsGroupBoxHeight = 0;
		/// <summary>
		/// Holds the profile label's designer text. MainForm_Load captures it before overwriting
		/// the label, and it is also the default when no ZtcSecurityProfile value is stored.
		/// </summary>
		string RemoteConfigNoProfileLabel = "";

		/// <summary>
		/// HelloRequestHandler, discoveryStartAddr, discoveryEndAddr and HelloRequestPendingList are only declared here.
		/// </summary>
		private Thread HelloRequestHandler;
		private IPAddress discoveryStartAddr;
		private IPAddress discoveryEndAddr;

		/// <summary>
		/// Hello messages kept across runs. MainForm_Load replaces this with the stored list, or
		/// with an empty list when that data is missing or holds anything other than AmtHello
		/// objects. FormClosing serializes it back.
		/// </summary>
		public ArrayList HelloMsgList = new ArrayList();
		private ArrayList HelloRequestPendingList = new ArrayList();

		#endregion

		#region Windows Forms Designer Variables

		/// <summary>
		/// Designer-managed controls are created by InitializeComponent, so none of them can be
		/// touched in the constructor before that call.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripStatusLabel mainToolStripStatusLabel;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem aboutIntelAMTManagerToolStripMenuItem;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.TreeView mainTreeView;
		private System.Windows.Forms.TabControl mainTabControl;
		private System.Windows.Forms.TabPage networkTabPage;
		private System.Windows.Forms.TabPage computerTabPage;
		private System.Windows.Forms.ImageList treeImageList;
		private System.Windows.Forms.Panel masterDiscoveryPanel;
		private System.Windows.Forms.GroupBox groupBox8;
		private System.Windows.Forms.Button manualAddButton;
		private System.Windows.Forms.ProgressBar discoveryProgressBar;
		private System.Windows.Forms.Button addDiscoveredButton;
		private System.Windows.Forms.ListView discoveryListView;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.Button startDiscoveryButton;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.TextBox discoveryEndAddrTextBox;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.TextBox discoveryStartAddrTextBox;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ToolTip mainToolTip;
		private System.Windows.Forms.ToolStripMenuItem displayToolTipsToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		private System.Windows.Forms.Panel masterConnectPanel;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.LinkLabel webLinkLabel;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.Label webUiEnabledLabel;
		private System.Windows.Forms.GroupBox iamtConnectGroupBox;
		private System.Windows.Forms.Button connectButton;
		private System.Windows.Forms.TextBox passwordTextBox;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.CheckBox rememberPasswordCheckBox;
		private System.Windows.Forms.TextBox hostnameTextBox;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.TextBox usernameTextBox;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.GroupBox groupBox20;
		private System.Windows.Forms.Label biosVersionLabel;
		private System.Windows.Forms.Label label74;
		private System.Windows.Forms.Label iamtVersionLabel;
		private System.Windows.Forms.Label label69;
		private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem addAMTSystemToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem connectToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem disconnectToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem openWebInterfaceToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem removeComputerToolStripMenuItem;
		private System.Windows.Forms.ContextMenuStrip treeContextMenuStrip;
		private System.Windows.Forms.ToolStripMenuItem showManageabilityStackDebugInfoToolStripMenuItem;
		private System.Windows.Forms.TabPage oneTouchTabPage;
		private System.Windows.Forms.Panel oneTouchPanel;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.ListView provisioningKeysListView;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button deleteKeysButton;
		private System.Windows.Forms.Button generateKeyButton;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.CheckBox hideKeysCheckBox;
		private System.Windows.Forms.Button openKeyButton;
		private System.Windows.Forms.ToolStripStatusLabel helloMsgToolStripStatusLabel;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
		private System.Windows.Forms.ToolStripMenuItem provisioningServerToolStripMenuItem;
		private System.Windows.Forms.TabPage configurationServerTabPage;
		private System.Windows.Forms.Panel configurationServerPanel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TabPage certificatesTabPage;
		private System.Windows.Forms.Panel certificatesPanel;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Button viewCertButton;
		private System.Windows.Forms.Button deleteCertButton;
		private System.Windows.Forms.Button createCertButton;
		private System.Windows.Forms.ListView certificatesListView;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.ColumnHeader columnHeader6;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Button exportCertButton;
		private System.Windows.Forms.Button importCertButton;
		private System.Windows.Forms.OpenFileDialog importCertOpenFileDialog;
		private System.Windows.Forms.SaveFileDialog exportCertFileDialog;
		private System.Windows.Forms.ColumnHeader columnHeader7;
		private System.Windows.Forms.Button createSignedCertButton;
		private System.Windows.Forms.Button trustCertButton;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.Button provServerButton;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label provServerStateLabel;
		private System.Windows.Forms.Label label5;
		/// <summary>
		/// Port for the provisioning server. It is restored from the ProvisioningPort DWORD in
		/// MainForm_Load and written back as an int on close, so the load-time cast keeps working.
		/// </summary>
		private System.Windows.Forms.NumericUpDown provServerPortNumericUpDown;
		private System.Windows.Forms.GroupBox groupBox5;
		/// <summary>
		/// Provisioning server log. FormClosing serializes its rows as an ArrayList of ListViewItem
		/// under ServerLog, and MainForm_Load re-adds them.
		/// </summary>
		private System.Windows.Forms.ListView provisioningServerListView;
		private System.Windows.Forms.ColumnHeader columnHeader8;
		private System.Windows.Forms.ColumnHeader columnHeader9;
		private System.Windows.Forms.Button clearServerLogButton;
		private System.Windows.Forms.TabPage securitySettingsTabPage;
		private System.Windows.Forms.Panel securitySettingsPanel;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.GroupBox securitySettingsGroupBox;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.PictureBox pictureBox6;
		private System.Windows.Forms.GroupBox groupBox10;
		private System.Windows.Forms.GroupBox powerSavingGroupBox3;
		private System.Windows.Forms.GroupBox powerSavingGroupBox2;
		private System.Windows.Forms.GroupBox groupBox13;
		private System.Windows.Forms.Label spFqdnSuffixMaxLabel;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.Label spRootCertMaxLabel;
		private System.Windows.Forms.Label label30;
		private System.Windows.Forms.Label spCertChainMaxSizeLabel;
		private System.Windows.Forms.Label label32;
		private System.Windows.Forms.Label spSupportedKeyLengthsLabel;
		private System.Windows.Forms.Label label34;
		private System.Windows.Forms.Label spCrlStoreSizeLabel;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.Label spTrustedCertLabel;
		private System.Windows.Forms.Label label29;
		private System.Windows.Forms.Label spTlsCertLabel;
		private System.Windows.Forms.Label label36;
		private System.Windows.Forms.Label spAdminAclLabel;
		private System.Windows.Forms.Label label38;
		private System.Windows.Forms.Label spWonSleepTimerLabel;
		private System.Windows.Forms.Label label37;
		private System.Windows.Forms.Label spWonAccessThresholdlabel;
		private System.Windows.Forms.Label label40;
		private System.Windows.Forms.Label spActiveStateAcLabel;
		private System.Windows.Forms.Label label42;
		private System.Windows.Forms.Label spWonSleepTimerLabel2;
		private System.Windows.Forms.Label label39;
		private System.Windows.Forms.Label spActivePowerPackLabel;
		private System.Windows.Forms.Label label43;
		private System.Windows.Forms.Label spTlsAuthLabel;
		private System.Windows.Forms.Label label31;
		private System.Windows.Forms.Label spEnabledInterfacesLabel;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.Label trustedFqdnLabel;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.TabPage securityProfilesTabPage;
		private System.Windows.Forms.Panel securityTemplatesPanel;
		private System.Windows.Forms.Label label80;
		private System.Windows.Forms.Label label81;
		private System.Windows.Forms.TabPage securityProfileTabPage;
		private System.Windows.Forms.Panel securityTemplatePanel;
		private System.Windows.Forms.PictureBox pictureBox7;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.GroupBox groupBox11;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.Label label41;
		private System.Windows.Forms.Label label44;
		private System.Windows.Forms.Label label45;
		private System.Windows.Forms.GroupBox groupBox12;
		private System.Windows.Forms.Label label46;
		private System.Windows.Forms.Label label47;
		private System.Windows.Forms.Label label48;
		private System.Windows.Forms.Label label49;
		private System.Windows.Forms.Label label50;
		private System.Windows.Forms.Label label51;
		private System.Windows.Forms.GroupBox groupBox14;
		private System.Windows.Forms.Label userAccountsProfileLabel;
		private System.Windows.Forms.Label label53;
		private System.Windows.Forms.Label adminNameProfileLabel;
		private System.Windows.Forms.Label label55;
		private System.Windows.Forms.GroupBox securityProfileGroupBox;
		private System.Windows.Forms.Label trustedCertTemplateLabel;
		private System.Windows.Forms.Label label57;
		private System.Windows.Forms.Label certTemplateLabel;
		private System.Windows.Forms.Label label59;
		private System.Windows.Forms.Label tlsAuthTemplateLabel;
		private System.Windows.Forms.Label label75;
		private System.Windows.Forms.Label enabledInterfacesTemplateLabel;
		private System.Windows.Forms.Label label77;
		private System.Windows.Forms.Label trustedFqdnTemplateLabel;
		private System.Windows.Forms.Label label79;
		private System.Windows.Forms.Label securityTemplateNameLabel;
		private System.Windows.Forms.Button addSecurityTemplateButton;
		private System.Windows.Forms.ToolStripMenuItem addSecurityTemplateToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem removeProfileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem setProfileToolStripMenuItem;
		private System.Windows.Forms.Button localTlsAuthEditButton;
		private System.Windows.Forms.Button enabledInterfacesEditButton;
		private System.Windows.Forms.Button trustedFqdnEditButton;
		private System.Windows.Forms.ToolStripMenuItem refreshToolStripMenuItem;
		private System.Windows.Forms.Button certEditButton;
		private System.Windows.Forms.Button secProfileViewTrustedCertButton;
		private System.Windows.Forms.Button secProfileViewCertButton;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
		private System.Windows.Forms.Button userAccessControlButton;
		private System.Windows.Forms.TabPage remoteConfigTabPage;
		private System.Windows.Forms.Panel zeroTouchPanel;
		private System.Windows.Forms.GroupBox groupBox16;
		private System.Windows.Forms.Label label54;
		private System.Windows.Forms.Label label56;
		private System.Windows.Forms.ListView remoteConfigCertListView;
		private System.Windows.Forms.ColumnHeader columnHeader10;
		private System.Windows.Forms.ColumnHeader columnHeader13;
		private System.Windows.Forms.Label label58;
		private System.Windows.Forms.GroupBox zeroTouchSettingsGroupBox;
		private System.Windows.Forms.Label label63;
		/// <summary>
		/// Backing control for GetZtcPassword; MainForm_Load fills it from the decrypted
		/// ZtcAdminPassword value.
		/// </summary>
		private System.Windows.Forms.MaskedTextBox adminPasswordMaskedTextBox;
		private System.Windows.Forms.CheckBox adminHideCheckBox;
		private System.Windows.Forms.Label label61;
		private System.Windows.Forms.Button settingsRefreshButton;
		private System.Windows.Forms.Button setSecurityProfileButton;
		private System.Windows.Forms.Button removeSecurityProfileButton;
		private System.Windows.Forms.Button adminAccessControlButton;
		private System.Windows.Forms.Button trustedRootsEditButton;
		private System.Windows.Forms.Label computerNameDomainLabel;
		private System.Windows.Forms.Label label64;
		private System.Windows.Forms.Button editComputerNameButton;
		private System.Windows.Forms.Button renameProfileButton;
		private System.Windows.Forms.ToolStripMenuItem renameProfileToolStripMenuItem;
		private System.Windows.Forms.TabPage remoteConfigSettingsTabPage;
		private System.Windows.Forms.Panel zeroTouchSettingsPanel;
		private System.Windows.Forms.GroupBox groupBox18;
		private System.Windows.Forms.GroupBox groupBox19;
		private System.Windows.Forms.ListView ztcCertHashListView;
		private System.Windows.Forms.ColumnHeader columnHeader11;
		private System.Windows.Forms.ColumnHeader columnHeader12;
		private System.Windows.Forms.ColumnHeader columnHeader14;
		private System.Windows.Forms.Label label68;
		private System.Windows.Forms.Label label70;
		private System.Windows.Forms.Button addZtcHashButton;
		private System.Windows.Forms.Button removeZtcHashButton;
		private System.Windows.Forms.Label zeroTouchStatusLabel;
		private System.Windows.Forms.Label label66;
		private System.Windows.Forms.Button ztcHashToggleButton;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.GroupBox groupBox21;
		private System.Windows.Forms.Button unProvisionButton;
		private System.Windows.Forms.Label provisioningModeLabel;
		private System.Windows.Forms.Label label65;
		private System.Windows.Forms.Label provisioningStateLabel;
		private System.Windows.Forms.Label label71;
		private System.Windows.Forms.ContextMenuStrip discoveryContextMenuStrip;
		private System.Windows.Forms.ToolStripMenuItem addComputerToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem resolveNamesToolStripMenuItem;
		/// <summary>
		/// Its text doubles as the selected remote-configuration profile name. MainForm_Load sets
		/// it from ZtcSecurityProfile and then looks that name up with GetSecurityTemplate.
		/// </summary>
		private System.Windows.Forms.Label ztcProfileLabel;
		/// <summary>
		/// Turned light coral in MainForm_Load when the saved profile name matches no loaded
		/// security template.
		/// </summary>
		private System.Windows.Forms.Button setZtcProfileButton;
		private System.Windows.Forms.ToolStripMenuItem uSBSetupFileViewerToolStripMenuItem;
		private System.Windows.Forms.Button exportKeysButton;
		private System.Windows.Forms.ToolStripMenuItem addressResolutionToolStripMenuItem;
		private System.Windows.Forms.Button exportRemoteConfigButton;
		private System.Windows.Forms.Button webUiToggleButton;
		private System.Windows.Forms.ToolStripMenuItem loadIntelAMTComputersToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem saveIntelAMTComputersToolStripMenuItem;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		private System.Windows.Forms.SaveFileDialog saveFileDialog;
		private System.Windows.Forms.ImageList circleImageList;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
		private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem pasteToolStripMenuItem;
		private System.Windows.Forms.GroupBox connectionWarningGroupBox;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox connectionWarningTextBox;
		private System.Windows.Forms.PictureBox pictureBox15;
		private System.Windows.Forms.PictureBox padlockPictureBox;
		private System.Windows.Forms.ContextMenuStrip padlockContextMenuStrip;
		private System.Windows.Forms.ToolStripMenuItem showCertificateToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem saveCertificateToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ManageabilityDTKLatestNewsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ManageabilityDTKDownloadToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ManageabilityDTKSupportForumsToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.Button setRemoteConfigButton;
		private System.Windows.Forms.ToolStripMenuItem clearAllEntriesToolStripMenuItem;
		private System.Windows.Forms.ColumnHeader Method;
		private System.Windows.Forms.ColumnHeader pState;

		#endregion

		/// <summary>
		/// Step order matters here. InitializeComponent must run before the group box heights are
		/// read. The fixed nodes are added before rootNode, which sets their order in the tree.
		/// Saved computers are added only after rootNode exists, because AddComputer inserts under
		/// it.
		/// </summary>
		public MainForm(string[] args)
		{
			// Initialize Windows Forms components
			InitializeComponent();

			// Used to restore the security profileGroupBox height when needed
			securityProfileGroupBoxHeight = this.securityProfileGroupBox.Height;
			securitySettingsGroupBoxHeight = this.securitySettingsGroupBox.Height;

			// Create the Provisioning Keys Store
			provisioningKeyStore = new AmtProvisioningKeyStore(Application.UserAppDataRegistry);

			// Setup the manageability stack discovery object
			discovery.OnDiscoveryEvent += new AmtDiscovery.AmtDiscoveryEventHandler(this.AmtDiscoveryEventSink);

			// Setup the Server Top Level Nodes
			this.provisioningServerNode = new TreeNode(Properties.Resources.TreeNode_Conf_Server, 4, 5);
			// Images 4 and 5 are the normal and selected images used by every fixed node built
			// here.
			this.mainTreeView.Nodes.Add(provisioningServerNode);
			// Provisioning Server Nodes
			this.certificatesNode = new TreeNode(Properties.Resources.TreeNode_Cert_Mgr, 4, 5);
			this.provisioningServerNode.Nodes.Add(this.certificatesNode);
			this.securityTemplatesNode = new TreeNode(Properties.Resources.TreeNode_Template, 4, 5);
			this.provisioningServerNode.Nodes.Add(this.securityTemplatesNode);
			this.provisioningKeysNode = new TreeNode(Properties.Resources.TreeNode_1_Touch, 4, 5);
			this.provisioningServerNode.Nodes.Add(this.provisioningKeysNode);
			this.zeroTouchNode = new TreeNode(Properties.Resources.TreeNode_0_Touch, 4, 5);
			this.provisioningServerNode.Nodes.Add(this.zeroTouchNode);
			this.provisioningServerNode.Expand();

			// Setup the Main Top Level Node
			this.rootNode = new TreeNode(Properties.Resources.TreeNode_Network, 4, 5);
			this.mainTreeView.Nodes.Add(rootNode);

			// Restore the tree from the registry.
			byte[] computersSettings = (byte[]) Application.UserAppDataRegistry.GetValue("SystemsSettings2");
			// The saved value is a binary-serialized ArrayList of AmtSerialSystemSettings under
			// SystemsSettings2. When the value is absent, this block is skipped and the Network
			// node starts empty.
			if (computersSettings != null)
			{
				ArrayList systemsSettings = null;
				try
				{
					// A failure in either deserializing or the ArrayList cast is caught, which
					// leaves systemsSettings null so the next branch treats the value as corrupt.
					systemsSettings = (ArrayList) Utils.UnserializeBinary(computersSettings);
				}
				catch (Exception ex)
				{
                    ex.ToString(); // Suppress unused variable warning.
				}
				// The unreadable value is deleted so the message appears once rather than on every
				// start. Passing false stops DeleteValue from throwing if the value is already
				// gone.
				if (systemsSettings == null)
				{
					// Delete the settings registry
					Application.UserAppDataRegistry.DeleteValue("SystemsSettings2", false);
					MessageBox.Show(Properties.Resources.MainForm_Reg_ErrStr,
						Properties.Resources.MainForm_RegSetting,
						MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				else
				{
					// Every restored system goes through AddComputer, so the 20-computer limit and
					// the event wiring also apply to loaded entries. This loop is outside the try,
					// so an element of another type throws InvalidCastException here.
					foreach (AmtSerialSystemSettings serialSystemSettings in systemsSettings)
						AddComputer(serialSystemSettings.GetSystem());
				}
			}
			rootNode.Expand();
            // new Thread creates a foreground thread by default. The constructor returns without
            // waiting for the preload, but the process does not exit until the preload finishes.
            new Thread(AmtSystem.PreLoadModules).Start();
		}

		// Executed when main window is loaded
		private void MainForm_Load(object sender, System.EventArgs e)
		{
			// Runs when the window is first loaded, after the constructor. It relies on rootNode
			// existing and opens the certificate stores that FormClosing later closes.
			AmtDebugForm.LogEvent(this, AmtDebugForm.EventType.Info, "Manageability Director Tool v" + AboutForm.VersionString);

			// Setup the version string
			mainToolStripStatusLabel.Text = mainToolStripStatusLabel.Text.Replace("0.00", AboutForm.VersionString);
			// The "0.00" placeholder in the designer text is replaced with the real version before
			// filtering. If the placeholder is absent, Replace leaves the text unchanged.
			mainToolStripStatusLabel.Text = Utils.FilterStrEx(mainToolStripStatusLabel.Text);

			this.Text = Utils.FilterStrEx(this.Text);
			
			// The password is kept encrypted for the current user; a value that does not decrypt is not read.
			byte[] ztcAdminPassword = Application.UserAppDataRegistry.GetValue("ZtcAdminPassword") as byte[];
			// Unprotect is called with no extra entropy (null) and CurrentUser scope, so the
			// stored bytes must have been protected the same way. The decrypted bytes are decoded
			// as UTF-8.
			try { if (ztcAdminPassword != null) this.adminPasswordMaskedTextBox.Text = System.Text.Encoding.UTF8.GetString(SystemSecurity::System.Security.Cryptography.ProtectedData.Unprotect(ztcAdminPassword, null, SystemSecurity::System.Security.Cryptography.DataProtectionScope.CurrentUser)); }
			catch (CryptographicException) { }
			// Capture must come before the next line overwrites the label text, or the designer's
			// no-profile text would be lost.
			this.RemoteConfigNoProfileLabel = this.ztcProfileLabel.Text;
			this.ztcProfileLabel.Text = (string)Application.UserAppDataRegistry.GetValue("ZtcSecurityProfile", this.RemoteConfigNoProfileLabel);
			this.discoveryStartAddrTextBox.Text = (string)Application.UserAppDataRegistry.GetValue("DiscoveryStartAddr", "192.168.1.1");
			this.discoveryEndAddrTextBox.Text = (string)Application.UserAppDataRegistry.GetValue("DiscoveryEndAddr", "192.168.1.254");
			// This is set from the menu check state for now, then overwritten below from the
			// ToolTips registry value.
			mainToolTip.Active = displayToolTipsToolStripMenuItem.Checked;
			this.updateDiscoveryInfo();

			// Select the first node.
			mainTreeView.SelectedNode = rootNode;
			mainTreeView_ArrangeContextMenu();
			// The handler is called directly with null event args so the Network node's panel
			// shows at start; the handler must therefore accept a null e.
			mainTreeView_AfterSelect(this, null);

			// Restore the form settings
			mainToolTip.Active = ((string)Application.UserAppDataRegistry.GetValue("ToolTips", true.ToString())).CompareTo(true.ToString()) == 0;
			displayToolTipsToolStripMenuItem.Checked = mainToolTip.Active;

			// Defaults to false, so keys stay visible unless a previous session saved them as
			// hidden.
			hideKeysCheckBox.Checked = ((string)Application.UserAppDataRegistry.GetValue("HideProvisioningKeys", false.ToString())).CompareTo(true.ToString()) == 0;

			// The loop below casts each element to AmtHello only to check its type. One bad
			// element throws, is caught, and drops the whole list.
			HelloMsgList = (ArrayList) Utils.UnserializeBinary((byte[])Application.UserAppDataRegistry.GetValue("HelloMessages"));
			if (HelloMsgList != null)
			{
				try
				{
					foreach (object o in HelloMsgList) { AmtHelloServer.AmtHello h = (AmtHelloServer.AmtHello)o; }
				}
				catch (Exception) { HelloMsgList = null; }
			}
			// A null list is replaced by an empty one, so later code and FormClosing always have a
			// list to add to and serialize.
			if (HelloMsgList == null) { HelloMsgList = new ArrayList(); }


			// Restore the provisioning server
			bool provservEnabled = ((string)Application.UserAppDataRegistry.GetValue("ProvisioningServer", true.ToString())).CompareTo(true.ToString()) == 0;
			// The unboxing cast requires a DWORD value, which is what FormClosing writes. Setting
			// Value throws ArgumentOutOfRangeException if the stored port lies outside the
			// control's Minimum/Maximum range.
			provServerPortNumericUpDown.Value = (int)Application.UserAppDataRegistry.GetValue("ProvisioningPort", 9971);
			HelloServerState(provservEnabled);

			// Open the certificate store
			CertificateStore = new X509Store(StoreName.My, StoreLocation.CurrentUser);
			// Both stores stay open read-write for the life of the form; FormClosing closes them.
			CertificateStore.Open(OpenFlags.ReadWrite);
			CertificateRootStore = new X509Store(StoreName.Root, StoreLocation.CurrentUser);
			CertificateRootStore.Open(OpenFlags.ReadWrite);

			// Add the stored ProvisioningServerLog
			byte[] serverLogBin = (byte[])Application.UserAppDataRegistry.GetValue("ServerLog");
			if (serverLogBin != null)
			{
				// Each stored ListViewItem is re-added as it is. The clear button is then enabled
				// only when at least one row exists, whether restored or not.
				ArrayList serverLog = (ArrayList)Utils.UnserializeBinary(serverLogBin);
				foreach (ListViewItem log in serverLog) provisioningServerListView.Items.Add(log);
			}
			clearServerLogButton.Enabled = provisioningServerListView.Items.Count > 0;

			// Setup certificate valication
			ServicePointManager.ServerCertificateValidationCallback
                = new System.Net.Security.RemoteCertificateValidationCallback(RemoteCertificateValidationCallbackSink);

			// Load security templates
			this.LoadTemplates();
			// LoadTemplates must run first so the saved profile name can be matched against the
			// loaded templates.
			if (this.GetSecurityTemplate(this.ztcProfileLabel.Text) == null)
			{
				this.setZtcProfileButton.BackColor = System.Drawing.Color.LightCoral;
			}

			// The check reads the local clock. If the year is below the threshold, an
			// IncorrectTime notice is added to the provisioning server log.
			if (DateTime.Now.Year < 2007)
			{
				AddProvisioningServerLog(Properties.Resources.IncorrectTime);
			}
		}

		// Executed on form close
		private void MainForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			disposing = true;
			this.CertificateStore.Close();
			this.CertificateRootStore.Close();

			
			// Store the provisioning server
			Application.UserAppDataRegistry.SetValue("ProvisioningServer", (helloServer != null).ToString());
			Application.UserAppDataRegistry.SetValue("ProvisioningPort", (int)provServerPortNumericUpDown.Value);
			HelloServerState(false);

			SaveSettings(); // Save stored systems

			// Stop the discovery
			discovery.Stop();
			// The address boxes are saved as typed, with no parsing, and become the next session's
			// defaults.
			Application.UserAppDataRegistry.SetValue("DiscoveryStartAddr", discoveryStartAddrTextBox.Text);
			Application.UserAppDataRegistry.SetValue("DiscoveryEndAddr", discoveryEndAddrTextBox.Text);

			// Stop all the computers
			ArrayList systems = Utils.GetNodeTagsofTypeRec(rootNode, typeof(AmtSystem));
			// GetNodeTagsofTypeRec collects AmtSystem tags under the Network node. Handlers are
			// removed before Disconnect so the closing form does not react to the events that
			// Disconnect may raise. Removal with a freshly created delegate works because
			// delegates compare equal by target and method.
			foreach (AmtSystem system in systems)
			{
				system.OnStateChanged -= new AmtSystem.ObjectStateHandler(SystemStateChangedHandler);
				system.OnFetchCompleted -= new AmtSystem.FetchHandler(FetchHandler);
				system.Disconnect();
				system.Dispose();
			}

			// Rows are serialized as ListViewItem objects, matching the load path, which casts
			// each element back to ListViewItem.
			ArrayList serverLog = new ArrayList();
			foreach (ListViewItem log in provisioningServerListView.Items) serverLog.Add(log);
			Application.UserAppDataRegistry.SetValue("ServerLog", Utils.SerializeBinary(serverLog));
			Application.UserAppDataRegistry.SetValue("HelloMessages", Utils.SerializeBinary(HelloMsgList));
		}

		private void SafeAddComputer(AmtSystem computer)
		{
			// Invoke runs AddComputer on the thread that owns the form and blocks the caller until
			// it returns, so this wrapper can be called from a non-UI thread. Invoke throws if the
			// window handle does not exist yet.
			this.Invoke(new SafeAddComputerHandler(AddComputer), new object[] { computer });
		}

		private void AddComputer(AmtSystem computer)
		{
			// The count comes from GetNodeTagsofType on rootNode. With 19 computers the add goes
			// ahead; with 20 it is refused with a warning, and the computer gets no node and no
			// event handlers.
			if (Utils.GetNodeTagsofType(rootNode, typeof(AmtSystem)).Count >= 20)
			{
				MessageBox.Show("No more than 20 computers can be added", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			int iconIndex = GetIconIndex(computer);
			// The label is the host's display name and the username joined by the separator
			// resource. The same icon index serves as both the normal and the selected image.
			TreeNode computerNode = new TreeNode(computer.HostNameIdentity.DisplayName + Properties.Resources.SlashSeperator + computer.Username, iconIndex, iconIndex);
			computer.AutoFetchCache = false;
			computer.OnStateChanged += new AmtSystem.ObjectStateHandler(SystemStateChangedHandler);
			computer.OnFetchCompleted += new AmtSystem.FetchHandler(FetchHandler);
			computerNode.Tag = computer;
			// The helper inserts the node in sorted position, and expanding the Network node keeps
			// the new entry visible.
			Utils.AddTreeNodeSorted(rootNode, computerNode);
			rootNode.Expand();
		}

		
		/// <summary>
		/// The index starts at 14 for a computer in neither state tested. WaitConnection gives 15.
		/// Connected gives 16, or 17 if there are any warnings. IsMobile adds 4, so a connected
		/// mobile computer with warnings gets 21. treeImageList must therefore hold images at
		/// indices 14 through 21.
		/// </summary>
		private int GetIconIndex(AmtSystem computer)
		{
			// Get icon index
			int iconIndex = 14;
			if (computer.State == AmtSystemObjState.Connected)
			{
				iconIndex += 2;
				if (computer.Warnings != AmtSystem.AmtConnectWarnings.NoWarnings) iconIndex++;
			}
			else if (computer.State == AmtSystemObjState.WaitConnection)
			{
				iconIndex += 1;
			}
			if (computer.IsMobile) { iconIndex += 4; }
			return iconIndex;

		}
	}

}
