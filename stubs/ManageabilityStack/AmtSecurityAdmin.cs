// Stand-in for the stack library's security administration of a managed system: it reads and changes the
// security state of the connected device stand-in (AmtDevice.Security.cs). Also the profile it reads
// (AmtSecuritySettings) and the generated types that the templates keep.
using System;
using System.Security.Cryptography.X509Certificates;

/// <summary>
/// Who authenticates whom with TLS on an interface of the device.
/// </summary>
public enum TlsAthenticationType
{
    None,
    ConsoleAuthenticatesAgent,
    ClientAuthenticatesConsole,
    Mutual
}

/// <summary>
/// A certificate revocation list of the device.
/// </summary>
[Serializable]
public class CrlType
{
}

/// <summary>
/// The Kerberos settings of the device.
/// </summary>
[Serializable]
public class KerberosOptionsType
{
}

namespace ManageabilityStack
{
    /// <summary>
    /// The security administration of a managed system. Every call asks the connected device; it throws
    /// InvalidOperationException while disconnected.
    /// </summary>
    public partial class AmtSecurityAdmin
    {
        public enum ProvisioningMode { None, Enterprise, SmallBusiness }

        /// <summary>
        /// The interfaces a device enables.
        /// </summary>
        [Serializable]
        public class EnabledInterfaces
        {
            public bool WebUI;
            public bool SerialOverLAN;
            public bool IdeRedirection;
        }

        /// <summary>
        /// A certificate hash that the device trusts for zero-touch setup.
        /// </summary>
        public class CertHashEntry
        {
            public HashEntry Entry;

            public class HashEntry
            {
                public bool Active;
                public bool Default;
                public string FriendlyName;
                public byte[] Hash;
            }
        }

        private AmtSystem system;

        public AmtSecurityAdmin(AmtSystem system)
        {
            this.system = system;
        }

        private AmtDevice Device()
        {
            return system.ConnectedDevice;
        }

        public bool WebUiEnabled { get { return GetEnabledInterfaces().WebUI; } }

        /// <summary>
        /// A copy of the interfaces the device enables.
        /// </summary>
        public EnabledInterfaces GetEnabledInterfaces()
        {
            EnabledInterfaces e = Device().Interfaces;
            return new EnabledInterfaces { WebUI = e.WebUI, SerialOverLAN = e.SerialOverLAN, IdeRedirection = e.IdeRedirection };
        }

        public void SetEnabledInterfaces(EnabledInterfaces e)
        {
            Device().Interfaces = new EnabledInterfaces { WebUI = e.WebUI, SerialOverLAN = e.SerialOverLAN, IdeRedirection = e.IdeRedirection };
        }

        /// <summary>
        /// The mode the device is provisioned in; None while it is not provisioned.
        /// </summary>
        public ProvisioningMode GetProvisioningMode()
        {
            AmtDevice d = Device();
            if (d.ProvisioningState != "Post") return ProvisioningMode.None;
            return (ProvisioningMode)Enum.Parse(typeof(ProvisioningMode), d.ProvisioningMode);
        }

        public string GetCoreVersion()
        {
            return Device().Version;
        }

        /// <summary>
        /// The account of the device's administrator.
        /// </summary>
        public string GetAdminAclEntry()
        {
            return Device().Username;
        }

        /// <summary>
        /// True when the device can be set up remotely (zero-touch): firmware 2.2 and later.
        /// </summary>
        public bool ZeroTouchSupport()
        {
            AmtDevice d = Device();
            return d.AmtRev > 2 || (d.AmtRev == 2 && d.AmtRevMin >= 2);
        }
    }

    /// <summary>
    /// The certificate capabilities of a device.
    /// </summary>
    public class PkiCapabilities
    {
        public uint[] SupportedKeyLengths;
        public uint CertChainMaxSize, RootCertMaxInstances, RootCertMaxSize, FqdnSuffixMaxEntries, FqdnSuffixMaxEntryLength, CrlStoreSize;
    }

    /// <summary>
    /// The security settings of a device, as read at one time.
    /// </summary>
    public class AmtSecuritySettings
    {
        public string[] TrustedFqdnCN;
        public AmtSecurityAdmin.EnabledInterfaces EnabledInterfaces;
        public bool RedirectionPort;
        public TlsAthenticationType TlsAthenticationLocal;
        public TlsAthenticationType TlsAthenticationRemote;
        public PkiCapabilities PkiCapabilities;
        public X509Certificate2[] TLSCertificate;
        public X509Certificate2[] TrustedRootCertificates;
        public string AdminAclEntry;
        public float CoreVersionDec;
        public int ActiveStateAC;
        public int WakeOnNetAccessThresholdAC;
        public int WakeOnNetAccessSleepTimer;
        public int ActivePowerPackage;
    }
}
