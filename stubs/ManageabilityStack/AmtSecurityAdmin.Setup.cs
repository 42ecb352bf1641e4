// Stand-in for the stack library's calls that set a device up: they change the connected device's setup state
// (AmtDevice.Setup.cs), which GetSecurityProfile then shows.
using System;
using System.Security.Cryptography.X509Certificates;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.Pkcs;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Security;

namespace ManageabilityStack
{
    public partial class AmtSecurityAdmin
    {
        /// <summary>
        /// A user account of the device: its name and password, the features it may use and from where.
        /// </summary>
        [Serializable]
        public class AmtUserAcl
        {
            [Flags]
            public enum AclRealms { Redirection = 1, HardwareAssets = 2, RemoteControl = 4, Storage = 8, EventLog = 16, NetworkFilters = 32, Watchdogs = 64, GeneralInfo = 128 }

            public enum AclAccess { Any, Local, Network }

            public string Username;
            public string Password;
            public AclRealms Realms;
            public AclAccess Access;
        }

        public void SetTrustedFqdnCN(string[] names)
        {
            AmtDevice d = Device();
            lock (d) d.TrustedFqdn = names == null ? new string[0] : (string[])names.Clone();
        }

        /// <summary>
        /// Gives the device's random number generator a new seed.
        /// </summary>
        public void SetRngKey()
        {
            Device().SeedRng();
        }

        /// <summary>
        /// Replaces the device's user accounts with copies of these.
        /// </summary>
        public AmtCallStatus ResetUserAclEntriesEx(AmtUserAcl[] acl)
        {
            AmtDevice d = Device();
            AmtUserAcl[] copy = acl == null ? new AmtUserAcl[0] : Array.ConvertAll(acl, a => new AmtUserAcl { Username = a.Username, Password = a.Password, Realms = a.Realms, Access = a.Access });
            lock (d) d.UserAcls = copy;
            return AmtCallStatus.Ok;
        }

        public void DeleteAllTrustedRootCertificates()
        {
            AmtDevice d = Device();
            lock (d) d.TrustedRoots.Clear();
        }

        /// <summary>
        /// Adds the certificates (without their keys) to those the device trusts.
        /// </summary>
        public void SetTrustedRootCertificates(X509Certificate2[] certificates)
        {
            AmtDevice d = Device();
            lock (d) foreach (X509Certificate2 c in certificates) d.TrustedRoots.Add(new X509Certificate2(c.RawData));
        }

        /// <summary>
        /// Sets TLS on the local interface and on the network; the device takes them at the next commit.
        /// </summary>
        public void SetTlsOptions(TlsAthenticationType local, TlsAthenticationType remote)
        {
            Device().SetTlsOptions(local, remote);
        }

        /// <summary>
        /// The handle of the stored certificate that TLS shows; found is false when TLS shows none of the store.
        /// </summary>
        public AmtCallStatus GetTLSCredentials(out uint handle, out bool found)
        {
            AmtDevice d = Device();
            lock (d) handle = d.TlsCredential;
            found = handle != 0;
            return AmtCallStatus.Ok;
        }

        /// <summary>
        /// Lets TLS show the stored certificate of the handle, or (enable false) none of the store.
        /// </summary>
        public AmtCallStatus SetTlsCredentials(uint handle, bool enable)
        {
            AmtDevice d = Device();
            lock (d)
            {
                X509Certificate2 cert = null;
                if (enable && !d.CertStore.TryGetValue(handle, out cert)) return AmtCallStatus.InvalidParameter;
                d.SetTlsCertificate(enable ? handle : 0, cert);
            }
            return AmtCallStatus.Ok;
        }

        /// <summary>
        /// Stores the certificate with its private key (DER PKCS#1), which must be the certificate's.
        /// </summary>
        public AmtCallStatus CertStoreAddCertificate(X509Certificate2 certificate, byte[] pkcs1Key, out uint handle)
        {
            handle = 0;
            RsaKeyParameters key = null;
            try
            {
                RsaPrivateKeyStructure k = RsaPrivateKeyStructure.GetInstance(Asn1Object.FromByteArray(pkcs1Key));
                key = new RsaKeyParameters(true, k.Modulus, k.PrivateExponent);
            }
            catch (Exception) { }
            if (!AmtDevice.KeyMatches(certificate, key)) return AmtCallStatus.InvalidParameter;
            handle = Device().AddCertificate(certificate);
            return AmtCallStatus.Ok;
        }

        /// <summary>
        /// Removes a stored certificate; not the one that TLS shows.
        /// </summary>
        public AmtCallStatus CertStoreRemoveCertificate(uint handle)
        {
            AmtDevice d = Device();
            lock (d)
            {
                if (handle == d.TlsCredential) return AmtCallStatus.NotPermitted;
                return d.CertStore.Remove(handle) ? AmtCallStatus.Ok : AmtCallStatus.InvalidParameter;
            }
        }

        /// <summary>
        /// Firmware before 2.5: lets TLS show the chain's first certificate, whose private key (DER PrivateKeyInfo)
        /// this is.
        /// </summary>
        public AmtCallStatus SetTLSKeyAndCertificate(byte[] pkcs10Key, X509Certificate2[] chain)
        {
            RsaKeyParameters key = null;
            try
            {
                key = PrivateKeyFactory.CreateKey(pkcs10Key) as RsaKeyParameters;
            }
            catch (Exception) { }
            if (chain == null || chain.Length == 0 || !AmtDevice.KeyMatches(chain[0], key)) return AmtCallStatus.InvalidParameter;
            Device().SetTlsCertificate(0, chain[0]);
            return AmtCallStatus.Ok;
        }

        /// <summary>
        /// Applies the TLS options set before and ends the setup of a device in setup.
        /// </summary>
        public AmtCallStatus CommitChanges()
        {
            Device().Commit();
            return AmtCallStatus.Ok;
        }

        /// <summary>
        /// Takes the device back to before setup, with all its settings as the device file gives them, in the mode
        /// given (None: the mode it has).
        /// </summary>
        public AmtCallStatus Unprovision(ProvisioningMode mode)
        {
            Device().Unprovision(true, mode);
            return AmtCallStatus.Ok;
        }

        /// <summary>
        /// Takes the device back to setup, keeping its names, interfaces and mode.
        /// </summary>
        public AmtCallStatus PartialUnprovision()
        {
            Device().Unprovision(false, ProvisioningMode.None);
            return AmtCallStatus.Ok;
        }

        /// <summary>
        /// Sets the administrator's account.
        /// </summary>
        public AmtCallStatus SetAdminAclEntryEx(string username, string password)
        {
            AmtDevice d = Device();
            lock (d)
            {
                d.Username = username;
                d.Password = password;
            }
            return AmtCallStatus.Ok;
        }
    }
}
