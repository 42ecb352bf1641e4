// Stand-in for the stack library's managed system: its security administration (AmtSecurityAdmin.cs), which reads
// the connected device stand-in (AmtDevice.Security.cs), and what the Director's templates read of it.
using System;
using System.Net.Security;

namespace ManageabilityStack
{
    public partial class AmtSystem
    {
        private AmtSecurityAdmin securityAdmin;

        public AmtSecurityAdmin SecurityAdmin { get { return securityAdmin ?? (securityAdmin = new AmtSecurityAdmin(this)); } }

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

        public AmtRedirection Redirection { get { return new AmtRedirection(this); } }

        /// <summary>
        /// The UUID of the device's computer system, or Guid.Empty when it gives none.
        /// </summary>
        public Guid PlatformId
        {
            get
            {
                AmtHardwareComputerSystem cs = Assets.GetComputerSystem();
                return cs == null ? Guid.Empty : cs.UUID;
            }
        }

        /// <summary>
        /// The device's host name with its domain, or null when it has no host name.
        /// </summary>
        public string GetDnsName()
        {
            string host = Network.GetHostName(), domain = Network.GetDomainName();
            if (string.IsNullOrEmpty(host)) return null;
            return domain == null ? host : host + "." + domain;
        }
    }

    /// <summary>
    /// The redirection (serial over LAN, IDE) listener of a managed system: the device's redirection port.
    /// </summary>
    public class AmtRedirection
    {
        private AmtSystem system;

        public AmtRedirection(AmtSystem system)
        {
            this.system = system;
        }

        public void SetRedirectionListenerState(bool enabled)
        {
            system.ConnectedDevice.Kvm.RedirectionPort = enabled;
        }
    }
}
