// Stand-in for the device's setup state, which security templates, unprovisioning and renaming change: the trusted
// FQDNs and root certificates, the user accounts, the seed of its random numbers, its certificate store, its TLS
// settings (TLS on the network moves it to the TLS port, 16993, from the next commit on), its host and domain name,
// and whether it is set up (a commit ends the setup of a device in setup). All start as the device file says:
// nothing trusted, no accounts, TLS when its port is 16993, the names of its hostname and domain attributes.
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Security;

namespace ManageabilityStack
{
    public partial class AmtDevice
    {
        public string[] TrustedFqdn = new string[0];
        public List<X509Certificate2> TrustedRoots = new List<X509Certificate2>();
        public AmtSecurityAdmin.AmtUserAcl[] UserAcls = new AmtSecurityAdmin.AmtUserAcl[0];
        public byte[] RngSeed;

        /// <summary>
        /// The certificates of the device's store by handle, and the handle of the one TLS shows (0: none).
        /// </summary>
        public Dictionary<uint, X509Certificate2> CertStore = new Dictionary<uint, X509Certificate2>();
        public uint TlsCredential;
        private uint lastHandle;

        private TlsAthenticationType? tlsLocal, pendingLocal, pendingRemote;
        private TlsAthenticationType tlsRemote = TlsAthenticationType.ConsoleAuthenticatesAgent;
        private string hostName, domainName;

        public TlsAthenticationType TlsLocal { get { lock (this) return tlsLocal ?? (Tls ? TlsAthenticationType.ClientAuthenticatesConsole : TlsAthenticationType.None); } }

        public TlsAthenticationType TlsRemote { get { lock (this) return Tls ? tlsRemote : TlsAthenticationType.None; } }

        /// <summary>
        /// The host name the device is set to (not the name the network knows it by, Hostname).
        /// </summary>
        public string HostName { get { lock (this) return hostName ?? Hostname; } set { lock (this) hostName = value; } }

        /// <summary>
        /// The domain the device is set to, empty for none.
        /// </summary>
        public string DomainName { get { lock (this) return domainName ?? Get(Element, "domain", ""); } set { lock (this) domainName = value; } }

        public uint AddCertificate(X509Certificate2 cert)
        {
            lock (this)
            {
                CertStore[++lastHandle] = cert;
                return lastHandle;
            }
        }

        /// <summary>
        /// Shows the certificate of the store's handle with TLS, or none for 0.
        /// </summary>
        public void SetTlsCertificate(uint handle, X509Certificate2 cert)
        {
            lock (this)
            {
                TlsCredential = handle;
                tlsCertificate = cert;
            }
        }

        /// <summary>
        /// Keeps TLS options until the next commit.
        /// </summary>
        public void SetTlsOptions(TlsAthenticationType local, TlsAthenticationType remote)
        {
            lock (this)
            {
                pendingLocal = local;
                pendingRemote = remote;
            }
        }

        /// <summary>
        /// Applies the TLS options set since the last commit and ends the setup of a device in setup.
        /// </summary>
        public void Commit()
        {
            lock (this)
            {
                if (pendingRemote != null)
                {
                    tlsLocal = pendingLocal;
                    if (pendingRemote != TlsAthenticationType.None) tlsRemote = pendingRemote.Value;
                    Port = pendingRemote == TlsAthenticationType.None ? 16992 : 16993;
                    pendingLocal = pendingRemote = null;
                }
                if (ProvisioningState == "In") ProvisioningState = "Post";
            }
        }

        /// <summary>
        /// Clears the setup: nothing trusted, no accounts and no TLS. A partial unprovisioning leaves the device in
        /// setup; a full one takes it back to before setup, with the device file's names and interfaces, in the mode
        /// given unless that is None.
        /// </summary>
        public void Unprovision(bool full, AmtSecurityAdmin.ProvisioningMode mode)
        {
            lock (this)
            {
                ProvisioningState = full ? "Pre" : "In";
                if (full && mode != AmtSecurityAdmin.ProvisioningMode.None) ProvisioningMode = mode.ToString();
                TrustedFqdn = new string[0];
                TrustedRoots.Clear();
                UserAcls = new AmtSecurityAdmin.AmtUserAcl[0];
                RngSeed = null;
                CertStore.Clear();
                SetTlsCertificate(0, null);
                tlsLocal = pendingLocal = pendingRemote = null;
                Port = 16992;
                if (full) hostName = domainName = null;
                if (full) interfaces = null;
            }
        }

        /// <summary>
        /// True when the RSA private key is the certificate's.
        /// </summary>
        public static bool KeyMatches(X509Certificate2 cert, RsaKeyParameters key)
        {
            return key != null && ((RsaKeyParameters)DotNetUtilities.FromX509Certificate(cert).GetPublicKey()).Modulus.Equals(key.Modulus);
        }

        public void SeedRng()
        {
            byte[] seed = new byte[20];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create()) rng.GetBytes(seed);
            lock (this) RngSeed = seed;
        }
    }
}
