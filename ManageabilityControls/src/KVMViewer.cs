/*
 * Hosts a remote-desktop viewer window for one AmtSystem, wrapping the VNC viewer panel supplied
 * by the system's KVMWrapper. Static helpers keep at most one form per system in system.KVMForm,
 * and a static flag limits Redirection viewers to one open at a time across all systems. The
 * constructor wires SDK callbacks; showing the form starts a connection, and later SDK callbacks
 * are marshalled to the UI thread and funnelled into ChangedState. ChangedState drives the
 * buttons, cursor, status text and error dialogs from the previous and new state. Closing the form
 * stops the session, frees the Redirection slot and marks the form Disconnected.
 */
using System;
using System.Windows.Forms;
using RealVNC.VNCViewerSDK;
using ManageabilityStack;
using ManageabilityControls.Properties;

namespace ManageabilityControls {
    public partial class KVMViewer : Form {
        /// <summary>
        /// Viewer states: READY is idle or after a session ends, CONNECTING is between Start and
        /// the server's init message, and CONNECTED lasts until a status callback arrives.
        /// </summary>
        public enum KVM_VIEWER_STATES { KVM_VIEWER_READY, KVM_VIEWER_CONNECTED, KVM_VIEWER_CONNECTING };

        /// <summary>
        /// These numeric values are cast straight to ViewerPixelFormat in SetColorChecked, so they
        /// must stay equal to that type's values.
        /// </summary>
        public enum COLOR_LEVEL { COLOR_LEVEL_FULL = 135174, COLOR_LEVEL_MEDIUM = 135173, COLOR_LEVEL_VERY_LOW = 198659 }

        /// <summary>
        /// Disconnected is only assigned when the form closes; UpdateUI and Start take no action
        /// for it.
        /// </summary>
        public enum ConnectionType { Redirection, Standard, Disconnected }

        #region Class Members
        private AmtSystem _system;

        /// <summary>
        /// Chooses Redirection versus Standard behaviour throughout; set to Disconnected in
        /// KVMViewer_FormClosed.
        /// </summary>
        private KVMViewer.ConnectionType _connectionType;
        /// <summary>
        /// The state before the current transition; ChangedState reads it to pick which dialog to
        /// show, and RefreshScreen only acts when it is CONNECTED.
        /// </summary>
        private KVM_VIEWER_STATES _lastState;
        /// <summary>
        /// Handed to the VNC server from CredentialsHandler whenever a password is requested.
        /// </summary>
        private string _RFBPassword;

        /// <summary>
        /// Static, so it is shared by every KVMViewer in the process, not per system.
        /// </summary>
        private static bool _RedirectFormAvailable = true;

        #endregion

        #region Static Methods
        public static bool RedirectFormAvailable { get { return _RedirectFormAvailable; } }
        public KVMViewer.ConnectionType connectionType { get { return _connectionType; } }


        /// <summary>
        /// Reuses the system's stored form when possible. Show on a form that has been closed
        /// throws ObjectDisposedException, and that case is answered by building a fresh viewer.
        /// The constructor's "already opened" exception is not caught here and reaches the caller.
        /// </summary>
        public static void ShowKVMForm(AmtSystem system, KVMViewer.ConnectionType type, string Password) {
            if (system.KVMForm == null) {
                system.KVMForm = new KVMViewer(system, type, Password);
                system.KVMForm.Show();
                return;
            }
            try {
                system.KVMForm.Show();
            } catch (ObjectDisposedException) {
                system.KVMForm = new KVMViewer(system, type, Password);
                system.KVMForm.Show();
            }
            // Brings an already existing form to the front; the freshly created path returns
            // before this and relies on Show alone.
            system.KVMForm.Activate();
        }

        /// <summary>
        /// Creates and stores a form without showing it; an existing stored form is returned as is,
        /// with no check of whether it has been closed.
        /// </summary>
        public static KVMViewer GetKVMForm(AmtSystem system, KVMViewer.ConnectionType type, string Password) {
            if (system.KVMForm == null) {
                system.KVMForm = new KVMViewer(system, type, Password);
            }
            return system.KVMForm;
        }

        public static void DisposeKVMForm(AmtSystem system) {
            if (system.KVMForm != null) {
                // Close raises FormClosed, which stops the session and frees the Redirection slot
                // before the reference is cleared.
                system.KVMForm.Close();
                system.KVMForm = null;
            }
        }
        #endregion

        #region Constructor
        public KVMViewer(AmtSystem system, KVMViewer.ConnectionType type, string Password) {
            // Only one Redirection viewer may be open at a time. The static flag is cleared here
            // once the viewer is initialized, and set again only in KVMViewer_FormClosed.
            // Standard viewers are never limited.
            if (type == ConnectionType.Redirection && !_RedirectFormAvailable) {
                throw new Exception("Redirection KVM Viewer already opened");
            }
            _system = system;
            _connectionType = type;
            _RFBPassword = Password;

            // Must come before InitViewer, which adds the viewer panel into panelRemote, and
            // before UpdateUI, which writes to designer controls.
            InitializeComponent();

            InitViewer();
            UpdateUI();

            if (_connectionType == ConnectionType.Redirection) {
                // Cleared only after initialization succeeds, so an exception in InitViewer or
                // UpdateUI leaves the slot free.
                _RedirectFormAvailable = false;
            }

            // Forcing the handle to exist lets the SDK callbacks use InvokeRequired and
            // BeginInvoke even before the form is first shown.
            IntPtr con = Handle; //Causes OnHandleCreated
        }

        /// <summary>
        /// Window title comes from the host's default name; the TLS padlock is visible only for
        /// Redirection on a system using TLS. Disconnected leaves the label and button as they are.
        /// </summary>
        private void UpdateUI() {
            Text = "Remote KVM: " + _system.HostNameIdentity.DefaultName;

            switch (_connectionType) {
                case ConnectionType.Redirection:
                    lbConnectionMode.Text = "Connection Mode: Redirection Port";
                    TLSButton.Visible = _system.UseTls;
                    break;
                case ConnectionType.Standard:
                    lbConnectionMode.Text = "Connection Mode: Standard Port";
                    TLSButton.Visible = false;
                    break;
            }
        }

        #endregion

        #region VNC Control Methods
        private void InitViewer() {

            //We don't need to initilize the KVM lib, if you use the Standard connection.
            if (_connectionType == ConnectionType.Redirection) {
                // Only Redirection needs the KVM library, while the VNC control is set up for both
                // connection types.
                _system.KVMWrapper.InitializeKVMLib();
            }
            _system.KVMWrapper.InitializeVNCControl();
            this._system.KVMWrapper.ViewerPanel.ViewerEvents.OnServerInitCallback += ServerInitHandler;
            this._system.KVMWrapper.ViewerPanel.ViewerEvents.OnStatusCallback += ViewerEvents_OnStatusCallback;
            this._system.KVMWrapper.ViewerPanel.ViewerEvents.OnCredentialsCallback += CredentialsHandler;
            this._system.KVMWrapper.ViewerPanel.ViewerEvents.OnDesktopResizeCallback += ViewerEvents_OnDesktopResizeCallback;

            // Starting at READY means the first transition compares against READY, so no error
            // dialog appears before any attempt.
            _lastState = KVM_VIEWER_STATES.KVM_VIEWER_READY;
            panelRemote.Controls.Add(_system.KVMWrapper.ViewerPanel);
        }

        private delegate void ServerInitHandler_D(IVNCViewerEvents sender, System.Drawing.Size desktopSize, string desktopName, VNCPixelFormat serverNativePixelFormat);
        /// <summary>
        /// The server's init message is taken as proof the session is up, moving the form to
        /// CONNECTED on the UI thread.
        /// </summary>
        private void ServerInitHandler(IVNCViewerEvents sender, System.Drawing.Size desktopSize, string desktopName, VNCPixelFormat serverNativePixelFormat) {
            if (InvokeRequired) {
                BeginInvoke(new ServerInitHandler_D(ServerInitHandler), sender, desktopSize, desktopName, serverNativePixelFormat);
                return;
            }
            ChangedState(KVM_VIEWER_STATES.KVM_VIEWER_CONNECTED, 0, string.Empty);
        }

        /// <summary>
        /// Username is always empty; the stored password is returned only when the server asks for
        /// one.
        /// </summary>
        private void CredentialsHandler(IVNCViewerEvents sender, bool usernameRequired, out string username, bool passwordRequired, out string password) {
            username = usernameRequired ? string.Empty : string.Empty;
            password = passwordRequired ? _RFBPassword : string.Empty;
        }

        private delegate void onDesktopResizeCallback_D(IVNCViewerEvents sender, System.Drawing.Size size);
        private void ViewerEvents_OnDesktopResizeCallback(IVNCViewerEvents sender, System.Drawing.Size size) {
            if (InvokeRequired) {
                BeginInvoke(new onDesktopResizeCallback_D(ViewerEvents_OnDesktopResizeCallback), sender, size);
                return;
            }
            // Resizes the embedded viewer panel to the remote desktop's reported size.
            _system.KVMWrapper.ViewerPanel.Size = size;
        }

        private delegate void ViewerEvents_OnStatusCallback_D(IVNCViewerEvents sender, VNCViewerStatus status, string closeReason);
        /// <summary>
        /// Every status callback is treated as the end of the session: the link is torn down and
        /// the form returns to READY, carrying the close reason into the dialog text.
        /// </summary>
        private void ViewerEvents_OnStatusCallback(IVNCViewerEvents sender, VNCViewerStatus status, string closeReason) {
            if (InvokeRequired) {
                BeginInvoke(new ViewerEvents_OnStatusCallback_D(ViewerEvents_OnStatusCallback), sender, status, closeReason);
                return;
            }
            Stop();
            ChangedState(KVM_VIEWER_STATES.KVM_VIEWER_READY, status, closeReason);
        }

        #endregion

        #region GUI Bindings

        public void RefreshScreen(object sender, EventArgs e) {
            if (_lastState == KVM_VIEWER_STATES.KVM_VIEWER_CONNECTED) {
                _system.KVMWrapper.ViewerPanel.RefreshScreen();
            }
        }

        /// <summary>
        /// Hides the remote panel until ChangedState shows it again on connect or failure.
        /// Redirection starts on the redirection port, Standard as a thin client; for Disconnected
        /// neither start call runs, though the state still becomes CONNECTING.
        /// </summary>
        private void Start() {
            PositionMouseOnPanel();

            panelRemote.Visible = false;
            if (_connectionType == ConnectionType.Redirection)
                _system.KVMWrapper.StartKVM(AmtKVMWrapper.KVMConnectionType.RedirectionPort);
            else if (_connectionType == ConnectionType.Standard)
                _system.KVMWrapper.StartKVM(AmtKVMWrapper.KVMConnectionType.ThinClient);
            
            ChangedState(KVM_VIEWER_STATES.KVM_VIEWER_CONNECTING, 0, string.Empty);
        }

        public void Start(object sender, EventArgs e) {
            Start();
        }

        /// <summary>
        /// Uses screen coordinates with integer division; a form at Left 100 and Width 843 gives X
        /// = 100 + 421 = 521.
        /// </summary>
        private void PositionMouseOnPanel() {
            //set the X and Y position of the mouse
            int Xposition = this.Left + this.Width / 2;
            int Yposition = this.Top + this.Height / 2;

            //position the mouse in the center of this form
            System.Windows.Forms.Cursor.Position = new System.Drawing.Point(Xposition, Yposition);
        }

        public void Stop(object sender, EventArgs e) {
            Stop();
        }

        /// <summary>
        /// StopKVM runs only for Redirection, matching InitViewer where only Redirection
        /// initializes the KVM library; the panel itself is disconnected for both types.
        /// </summary>
        private void Stop() {
            panelRemote.Visible = false;
            if (_connectionType == ConnectionType.Redirection) {
                _system.KVMWrapper.StopKVM();
            }
            _system.KVMWrapper.ViewerPanel.Disconnect();
        }

        private delegate void ChangedState_D(KVM_VIEWER_STATES new_state, RealVNC.VNCViewerSDK.VNCViewerStatus status, string closeReason);
        /// <summary>
        /// Both buttons are disabled first so each state re-enables at most one: READY enables
        /// Start, CONNECTED enables Stop, CONNECTING leaves both off.
        /// </summary>
        private void ChangedState(KVM_VIEWER_STATES new_state, RealVNC.VNCViewerSDK.VNCViewerStatus status, string closeReason) {

            StartButton.Enabled = false;
            StopButton.Enabled = false;
            UpdateUI();

            if (InvokeRequired) {
                BeginInvoke(new ChangedState_D(ChangedState), new object[] { new_state, status, closeReason });
                return;
            }

            switch (new_state) {
                case KVM_VIEWER_STATES.KVM_VIEWER_READY:
                    StartButton.Enabled = true;
                    changeMouse(Cursors.Default);
                    // A null or empty close reason gives empty text; any other reason is wrapped
                    // with the KVMViewer_Reason resource format.
                    string reason = (closeReason == null)?string.Empty:((closeReason==string.Empty) ? string.Empty : string.Format(Resources.KVMViewer_Reason,closeReason));
                    
                    // Going to READY from CONNECTING is reported as a connection error, from
                    // CONNECTED as a lost-connection warning, and from READY shows no dialog.
                    if (_lastState == KVM_VIEWER_STATES.KVM_VIEWER_CONNECTING) {
                        MessageBox.Show(string.Format(Resources.KVMViewer_Connection_Errror_Mesg,reason), Resources.KVMViewer_Connection_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else if (_lastState == KVM_VIEWER_STATES.KVM_VIEWER_CONNECTED) {
                        MessageBox.Show(string.Format(Resources.KVMViewer_Connection_Warning_Mesg,reason), Resources.KVMViewer_Connection_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }

                    lbStatus.Text = Resources.KVMViewer_Status_Disconnected;
                    panelRemote.Visible = true;
                    break;
                case KVM_VIEWER_STATES.KVM_VIEWER_CONNECTING:
                    changeMouse(Cursors.WaitCursor);
                    lbStatus.Text = string.Format(Resources.KVMViewer_Status_Connecting,_system.HostNameIdentity.DefaultName);
                    panelRemote.Visible = false;
                    break;
                case KVM_VIEWER_STATES.KVM_VIEWER_CONNECTED:
                    StopButton.Enabled = true;
                    changeMouse(Cursors.Default);
                    lbStatus.Text = string.Format(Resources.KVMViewer_Status_Connected, _system.HostNameIdentity.DefaultName);
                    panelRemote.Visible = true;
                    break;
            }
            // Updated last so the switch above compares against the previous state.
            _lastState = new_state;
        }

        private delegate void changeMouse_D(System.Windows.Forms.Cursor state);
        private void changeMouse(System.Windows.Forms.Cursor state) {
            if (InvokeRequired) {
                BeginInvoke(new changeMouse_D(changeMouse), state);
                return;
            }
            Cursor = state;
        }

        /// <summary>
        /// Runs on the UI thread, so the 500 ms sleep blocks the window while the session winds
        /// down. Setting the type to Disconnected afterwards is what connectionType reports for a
        /// closed form.
        /// </summary>
        private void KVMViewer_FormClosed(object sender, FormClosedEventArgs e) {
            Stop();
            //It takes a few ms to fully stop...
            System.Threading.Thread.Sleep(500);
            if (_connectionType == ConnectionType.Redirection) {
                _RedirectFormAvailable = true;
            }
            _connectionType = ConnectionType.Disconnected;
        }

        private void KVMViewer_Shown(object sender, EventArgs e) {
            // Connecting starts on first display, then scaling, monitor check marks and full
            // colour are applied to match the menu's initial checked items.
            Start();
            scaleing(true);
            SetDefaultMonitorChecked();
            SetColorChecked(COLOR_LEVEL.COLOR_LEVEL_FULL);
        }

        private void scaleingToolStripMenuItem_Click(object sender, EventArgs e) {
            scaleing(((ToolStripMenuItem)sender).Checked);
        }

        /// <summary>
        /// Scaling fills the available area with no scrollbars; without scaling the panel keeps its
        /// own size and scrolls. panelCenter is hidden while the dock and scroll settings change
        /// and shown again afterwards.
        /// </summary>
        private void scaleing(bool scale) {
            panelCenter.Visible = false;
            if (scale) {
                _system.KVMWrapper.ViewerPanel.AutoScroll = false;
                _system.KVMWrapper.ViewerPanel.Dock = DockStyle.Fill;
            } else {
                _system.KVMWrapper.ViewerPanel.AutoScroll = true;
                _system.KVMWrapper.ViewerPanel.Dock = DockStyle.None;
            }
            panelCenter.Visible = true;
        }

        /// <summary>
        /// The centre area stays hidden for the whole drag-resize and reappears in ResizeEnd.
        /// </summary>
        private void KVMViewer_ResizeBegin(object sender, EventArgs e) {
            panelCenter.Visible = false;
        }

        private void KVMViewer_ResizeEnd(object sender, EventArgs e) {
            panelCenter.Visible = true;
        }

        private void AltCtrDelButton_Click(object sender, EventArgs e) {
            // Keys.Menu is the Alt key. The three keys are pressed in order and then released in
            // the same order, each converted to an X key symbol for the VNC protocol.
            _system.KVMWrapper.ViewerPanel.Viewer.SendKeyEvent(VNCKeyEventType.Press, VNCViewerSDK.SpecialKeyToXKeySymbol((uint)System.Windows.Forms.Keys.ControlKey));
            _system.KVMWrapper.ViewerPanel.Viewer.SendKeyEvent(VNCKeyEventType.Press, VNCViewerSDK.SpecialKeyToXKeySymbol((uint)System.Windows.Forms.Keys.Menu));
            _system.KVMWrapper.ViewerPanel.Viewer.SendKeyEvent(VNCKeyEventType.Press, VNCViewerSDK.SpecialKeyToXKeySymbol((uint)System.Windows.Forms.Keys.Delete));
            _system.KVMWrapper.ViewerPanel.Viewer.SendKeyEvent(VNCKeyEventType.Release, VNCViewerSDK.SpecialKeyToXKeySymbol((uint)System.Windows.Forms.Keys.ControlKey));
            _system.KVMWrapper.ViewerPanel.Viewer.SendKeyEvent(VNCKeyEventType.Release, VNCViewerSDK.SpecialKeyToXKeySymbol((uint)System.Windows.Forms.Keys.Menu));
            _system.KVMWrapper.ViewerPanel.Viewer.SendKeyEvent(VNCKeyEventType.Release, VNCViewerSDK.SpecialKeyToXKeySymbol((uint)System.Windows.Forms.Keys.Delete));
        }

        private void primaryToolStripMenuItem_click(object sender, EventArgs e) {
            // Writes the chosen screen index to the system setting, then re-syncs the check marks
            // from the stored value rather than from the click.
            _system.KVM.KVMDefaultScreen = 0;
            SetDefaultMonitorChecked();
        }

        private void secondaryToolStripMenuItem_click(object sender, EventArgs e) {
            _system.KVM.KVMDefaultScreen = 1;
            SetDefaultMonitorChecked();
        }

        private void SetDefaultMonitorChecked() {
            // Any value other than 0 checks Secondary.
            if (_system.KVM.KVMDefaultScreen.Value == 0) {
                primaryToolStripMenuItem.Checked = true;
                secondaryToolStripMenuItem.Checked = false;
            } else {
                primaryToolStripMenuItem.Checked = false;
                secondaryToolStripMenuItem.Checked = true;
            }
        }

        private void SetColorChecked(KVMViewer.COLOR_LEVEL level) {
            // A direct numeric cast, so each COLOR_LEVEL value must match a ViewerPixelFormat
            // value.
            ViewerPixelFormat format = (ViewerPixelFormat)level;

            _system.KVMWrapper.ViewerPanel.SetPixelFormat(format);


            if (level == COLOR_LEVEL.COLOR_LEVEL_FULL) {
                fullAllAvailableColorsToolStripMenuItem.Checked = true;
                medium32768ColorsToolStripMenuItem.Checked = false;
                veryLow256ColorsToolStripMenuItem.Checked = false;
            } else if (level == COLOR_LEVEL.COLOR_LEVEL_MEDIUM) {
                fullAllAvailableColorsToolStripMenuItem.Checked = false;
                medium32768ColorsToolStripMenuItem.Checked = true;
                veryLow256ColorsToolStripMenuItem.Checked = false;

            } else {
                fullAllAvailableColorsToolStripMenuItem.Checked = false;
                medium32768ColorsToolStripMenuItem.Checked = false;
                veryLow256ColorsToolStripMenuItem.Checked = true;

            }
        }

        private void FullColor_Click(object sender, EventArgs e) {
            SetColorChecked(COLOR_LEVEL.COLOR_LEVEL_FULL);
        }

        private void MediumColor_Click(object sender, EventArgs e) {
            SetColorChecked(COLOR_LEVEL.COLOR_LEVEL_MEDIUM);
        }

        private void LowColor_Click(object sender, EventArgs e) {
            SetColorChecked(COLOR_LEVEL.COLOR_LEVEL_VERY_LOW);
        }

        private void TLSButton_Click(object sender, EventArgs e) {
            // The button does nothing without TLS, and UpdateUI hides it in that case as well.
            if (!_system.UseTls) {
                return;
            }
            System.Security.Cryptography.X509Certificates.X509Certificate2[] certs = _system.GetTlsCertificates();
            // Only the first certificate is displayed, in the Windows certificate dialog owned by
            // this form; a null or empty result shows nothing.
            if (certs != null && certs.Length > 0) {
                System.Security.Cryptography.X509Certificates.X509Certificate2UI.DisplayCertificate(certs[0], Handle);
            }
        }
        #endregion
    }
}
