// Stand-in for the stack library's managed system: its security administration (AmtSecurityAdmin.cs), network
// names, hardware assets and redirection; they read the connected device stand-in (AmtDevice.Security.cs).
using System;
using System.Net.Security;

namespace ManageabilityStack
{
    public partial class AmtSystem
    {
        private AmtSecurityAdmin securityAdmin;
        private AmtNetwork network;
        private AmtHardwareAssets assets;

        public AmtSecurityAdmin SecurityAdmin { get { return securityAdmin ?? (securityAdmin = new AmtSecurityAdmin(this)); } }

        public AmtNetwork Network { get { return network ?? (network = new AmtNetwork(this)); } }

        public AmtHardwareAssets Assets { get { return assets ?? (assets = new AmtHardwareAssets(this)); } }

        /// <summary>
        /// True to reach the device through WS-Management; the device stand-in answers either way.
        /// </summary>
        public bool WsManSupport { get; set; }

        /// <summary>
        /// What was wrong with the device's TLS certificate when Warnings holds Invalid.
        /// </summary>
        public SslPolicyErrors CertificateError { get; private set; }

        /// <summary>
        /// The firmware version as a number, for example 3.2.
        /// </summary>
        public double CoreVersion { get { return AmtRev + AmtRevMin / 10.0; } }

        // Used by the jobs of security templates; not done yet.
        public AmtRedirection Redirection { get { throw new NotImplementedException(); } }
        public Guid PlatformId { get { throw new NotImplementedException(); } }
        public string GetDnsName() { throw new NotImplementedException(); }

        /// <summary>
        /// The connected device; throws InvalidOperationException while disconnected.
        /// </summary>
        internal AmtDevice ConnectedDevice()
        {
            AmtDevice d = Device;
            if (d == null) throw new InvalidOperationException("The system is not connected.");
            return d;
        }
    }

    /// <summary>
    /// The network settings of a managed system.
    /// </summary>
    public class AmtNetwork
    {
        private AmtSystem system;

        public AmtNetwork(AmtSystem system)
        {
            this.system = system;
        }

        public string GetHostName() { return system.ConnectedDevice().Hostname; }

        /// <summary>
        /// The device's domain, or null when it has none.
        /// </summary>
        public string GetDomainName() { return system.ConnectedDevice().DomainName; }
    }

    /// <summary>
    /// The hardware inventory of a managed system.
    /// </summary>
    public class AmtHardwareAssets
    {
        private AmtSystem system;

        public AmtHardwareAssets(AmtSystem system)
        {
            this.system = system;
        }

        /// <summary>
        /// The BIOS of the system, or null when the device reports none.
        /// </summary>
        public AmtHardwareBios GetBios()
        {
            string version = system.ConnectedDevice().BiosVersion;
            return version == null ? null : new AmtHardwareBios { Version = version };
        }
    }

    public class AmtHardwareBios
    {
        public string Version;
    }

    /// <summary>
    /// The redirection (serial over LAN, IDE) listener of a managed system.
    /// </summary>
    public class AmtRedirection
    {
        public void SetRedirectionListenerState(bool enabled) { throw new NotImplementedException(); }
    }
}
