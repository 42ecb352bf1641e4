// Stand-in for the stack library's remote desktop viewer wrapper and its native KVM library: the viewer panel
// opens a session on the connected device stand-in (AmtDevice.Kvm.cs) and draws a placeholder of its desktop.
using System.Drawing;
using System.Windows.Forms;
using RealVNC.VNCViewerSDK;

namespace ManageabilityStack
{
    /// <summary>
    /// Starts and stops the remote desktop session of a system and holds its viewer panel.
    /// </summary>
    public class AmtKVMWrapper
    {
        public enum KVMConnectionType { RedirectionPort, ThinClient }

        private AmtSystem system;

        public AmtKVMWrapper(AmtSystem system)
        {
            this.system = system;
        }

        /// <summary>
        /// The viewer panel made by the last InitializeVNCControl.
        /// </summary>
        public KVMViewerPanel ViewerPanel { get; private set; }

        /// <summary>
        /// The stand-in has no native library to load: the redirection session opens in StartKVM.
        /// </summary>
        public void InitializeKVMLib()
        {
        }

        /// <summary>
        /// Makes a new viewer panel for a new viewer window.
        /// </summary>
        public void InitializeVNCControl()
        {
            ViewerPanel = new KVMViewerPanel(system);
        }

        public void StartKVM(KVMConnectionType type)
        {
            ViewerPanel.Connect(type);
        }

        public void StopKVM()
        {
            ViewerPanel.Disconnect();
        }
    }

    /// <summary>
    /// Shows the remote desktop of a session. Its events come on the UI thread, after the call that caused them.
    /// </summary>
    public class KVMViewerPanel : Panel
    {
        private AmtSystem system;
        private AmtDevice device;
        private ViewerPixelFormat pixelFormat = ViewerPixelFormat.FullColor;

        public KVMViewerPanel(AmtSystem system)
        {
            this.system = system;
            Viewer = new VNCViewer();
            DoubleBuffered = true;
        }

        public VNCViewer Viewer { get; private set; }

        public IVNCViewerEvents ViewerEvents { get { return Viewer; } }

        /// <summary>
        /// Opens a session on the system's device through the given port: KVM and that port must be enabled, no
        /// other session open, the user's consent given when the device needs it, and the standard port asks the owner for the device's password.
        /// </summary>
        internal void Connect(AmtKVMWrapper.KVMConnectionType type)
        {
            Later(delegate
            {
                AmtDevice d = system.Device;
                string error = Open(d, type);
                if (error != null)
                {
                    Viewer.Status(VNCViewerStatus.Disconnected, error);
                    return;
                }
                device = d;
                Viewer.KeySink = (t, key) => d.Kvm.Key(t == VNCKeyEventType.Press, key);
                Viewer.ServerInit(d.Kvm.Screen, d.Hostname);
                Invalidate();
            });
        }

        private string Open(AmtDevice d, AmtKVMWrapper.KVMConnectionType type)
        {
            if (d == null) return "The system is not connected.";
            AmtDevice.KvmSettings k = d.Kvm;
            if (!k.MebxEnabled || !k.Enabled || !(type == AmtKVMWrapper.KVMConnectionType.RedirectionPort ? k.RedirectionPort : k.Port5900)) return "KVM is not enabled on this port.";
            AmtDevice.ConsentState c = d.Consent;
            if (c.Required != AmtUserConsent.OptInRequiredValues.NoneNecessary && c.State != AmtUserConsent.OptInStates.Opt_In_Session_Active && c.State != AmtUserConsent.OptInStates.KVM_Opt_In_Session_Active) return "The user has not given consent.";
            if (type == AmtKVMWrapper.KVMConnectionType.ThinClient && (k.RfbPassword == "" || Viewer.AskPassword() != k.RfbPassword)) return "The password was refused.";
            lock (k)
            {
                if (k.SessionOpen) return "Another session is open.";
                k.SessionOpen = true;
            }
            return null;
        }

        /// <summary>
        /// Closes the session, if one is open, and reports it.
        /// </summary>
        public void Disconnect()
        {
            if (device == null) return;
            device.Kvm.SessionOpen = false;
            device = null;
            Viewer.KeySink = null;
            Invalidate();
            Later(delegate { Viewer.Status(VNCViewerStatus.Disconnected, string.Empty); });
        }

        public void RefreshScreen()
        {
            Invalidate();
        }

        public void SetPixelFormat(ViewerPixelFormat format)
        {
            pixelFormat = format;
            Invalidate();
        }

        private void Later(MethodInvoker action)
        {
            if (!IsHandleCreated) CreateHandle();
            BeginInvoke((MethodInvoker)delegate { if (!IsDisposed) action(); });
        }

        /// <summary>
        /// Draws a plain desktop with the device's name, screen size and the pixel format in use.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            AmtDevice d = device;
            if (d == null) return;
            e.Graphics.FillRectangle(Brushes.Teal, ClientRectangle);
            e.Graphics.FillRectangle(Brushes.Silver, 0, ClientSize.Height - 24, ClientSize.Width, 24);
            string text = d.Hostname + "  " + d.Kvm.Screen.Width + " x " + d.Kvm.Screen.Height + "  " + pixelFormat;
            TextRenderer.DrawText(e.Graphics, text, Font, ClientRectangle, Color.White, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}
