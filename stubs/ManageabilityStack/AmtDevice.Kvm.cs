// Stand-in for the device's remote desktop (KVM) firmware: its settings, read from the <Kvm> element of the
// device file, the open session, the keys it received and its TLS certificate. Whether KVM needs user consent
// is the device's consent state (AmtDevice.UserConsent.cs).
using System.Collections.Generic;
using System.Drawing;
using System.Security.Cryptography.X509Certificates;
using System.Xml;

namespace ManageabilityStack
{
    public partial class AmtDevice
    {
        private KvmSettings kvm;
        private X509Certificate2 tlsCertificate;

        /// <summary>
        /// The device's KVM state, read from its &lt;Kvm&gt; element on first use.
        /// </summary>
        public KvmSettings Kvm
        {
            get
            {
                lock (this)
                {
                    if (kvm == null) kvm = new KvmSettings(Child("Kvm"));
                    return kvm;
                }
            }
        }

        /// <summary>
        /// True when the device answers with TLS (the TLS port, 16993).
        /// </summary>
        public bool Tls { get { return Port == 16993; } }

        /// <summary>
        /// The device's self-signed TLS certificate, made on first use; null when the device has no TLS.
        /// </summary>
        public X509Certificate2 TlsCertificate
        {
            get
            {
                lock (this)
                {
                    if (tlsCertificate == null && Tls) tlsCertificate = CertificateOperations.CreateSelfSignedCert(Hostname, "Managed Device", "US", 2048, CertificateOperations.SignatureAlgorithm.sha256WithRSAEncryption);
                    return tlsCertificate;
                }
            }
        }

        /// <summary>
        /// KVM settings and session of one device.
        /// </summary>
        public class KvmSettings
        {
            public bool MebxEnabled, Enabled, RedirectionPort, Port5900;
            public ushort OptInTimeout, DefaultScreen, SessionTimeout;
            public string RfbPassword;
            public Size Screen;

            /// <summary>
            /// True while a viewer session is open.
            /// </summary>
            public bool SessionOpen;

            /// <summary>
            /// X key symbols held down in the session, and how many times Ctrl+Alt+Del was pressed.
            /// </summary>
            public HashSet<uint> KeysDown = new HashSet<uint>();
            public int CtrlAltDelCount;

            public KvmSettings(XmlElement e)
            {
                MebxEnabled = Get(e, "mebx", "true") == "true";
                Enabled = Get(e, "enabled", "false") == "true";
                RedirectionPort = Get(e, "redirectionPort", "false") == "true";
                Port5900 = Get(e, "port5900", "false") == "true";
                OptInTimeout = ushort.Parse(Get(e, "optInTimeout", "300"));
                DefaultScreen = ushort.Parse(Get(e, "defaultScreen", "0"));
                SessionTimeout = ushort.Parse(Get(e, "sessionTimeout", "0"));
                RfbPassword = Get(e, "rfbPassword", "");
                Screen = new Size(int.Parse(Get(e, "width", "1024")), int.Parse(Get(e, "height", "768")));
            }

            /// <summary>
            /// Takes a key event of the session; Delete pressed while Ctrl and Alt are down counts as Ctrl+Alt+Del.
            /// </summary>
            public void Key(bool press, uint keySymbol)
            {
                lock (this)
                {
                    if (!press) { KeysDown.Remove(keySymbol); return; }
                    KeysDown.Add(keySymbol);
                    if (keySymbol == 0xffff && KeysDown.Contains(0xffe3) && KeysDown.Contains(0xffe9)) CtrlAltDelCount++;
                }
            }
        }
    }
}
