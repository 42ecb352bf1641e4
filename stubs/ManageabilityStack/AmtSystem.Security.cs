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

        // Used by the jobs of security templates; not done yet.
        public AmtRedirection Redirection { get { throw new NotImplementedException(); } }
        public Guid PlatformId { get { throw new NotImplementedException(); } }
        public string GetDnsName() { throw new NotImplementedException(); }
    }

    /// <summary>
    /// The redirection (serial over LAN, IDE) listener of a managed system.
    /// </summary>
    public class AmtRedirection
    {
        public void SetRedirectionListenerState(bool enabled) { throw new NotImplementedException(); }
    }
}
