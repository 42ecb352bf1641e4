// Stand-in for the stack library's system members of the remote desktop (KVM) and of TLS: they read the
// connected device stand-in (AmtDevice.Kvm.cs).
using System.Security.Cryptography.X509Certificates;

namespace ManageabilityStack
{
    public partial class AmtSystem
    {
        private AmtKVM kvm;
        private AmtKVMWrapper kvmWrapper;
        private bool? useTls;

        public AmtKVM KVM { get { return kvm ?? (kvm = new AmtKVM(this)); } }

        public AmtKVMWrapper KVMWrapper { get { return kvmWrapper ?? (kvmWrapper = new AmtKVMWrapper(this)); } }

        /// <summary>
        /// The remote desktop window open on this system, if any.
        /// </summary>
        public ManageabilityControls.KVMViewer KVMForm { get; set; }

        /// <summary>
        /// The remembered standard port password.
        /// </summary>
        public string KVMRfbPassword { get; set; }

        /// <summary>
        /// True when the system is reached with TLS; by default when its port is the TLS port, 16993.
        /// </summary>
        public bool UseTls
        {
            get { return useTls ?? port == 16993; }
            set { useTls = value; }
        }

        /// <summary>
        /// The certificate chain that the device showed on the TLS connection (as cached by AddTlsCertificateCache,
        /// else the device's); empty without one.
        /// </summary>
        public X509Certificate2[] GetTlsCertificates()
        {
            X509Certificate2[] chain;
            lock (tlsCertificateCache) if (tlsCertificateCache.TryGetValue(ConnectionGroupName, out chain)) return chain;
            AmtDevice d = device;
            return d != null && UseTls && d.Tls ? new X509Certificate2[] { d.TlsCertificate } : new X509Certificate2[0];
        }
    }
}
