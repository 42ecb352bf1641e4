// Stand-in for the stack library's security administration, its read side and zero-touch setup: the security
// profile, zero-touch mode and certificate hashes of the connected device stand-in (AmtDevice.ZeroTouch.cs), and the
// setup of a device in setup mode through the One-Touch key it holds.
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;

namespace ManageabilityStack
{
    public partial class AmtSecurityAdmin
    {
        /// <summary>
        /// The device's security settings as they are now.
        /// </summary>
        public AmtSecuritySettings GetSecurityProfile()
        {
            AmtDevice d = Device();
            AmtSecuritySettings s = new AmtSecuritySettings();
            s.EnabledInterfaces = GetEnabledInterfaces();
            s.RedirectionPort = d.Kvm.RedirectionPort;
            s.TlsAthenticationLocal = d.TlsLocal;
            s.TlsAthenticationRemote = d.TlsRemote;
            s.PkiCapabilities = d.Pki;
            s.TLSCertificate = d.Tls ? new X509Certificate2[] { d.TlsCertificate } : new X509Certificate2[0];
            s.AdminAclEntry = d.Username;
            lock (d) s.TrustedFqdnCN = d.TrustedFqdn;
            lock (d) s.TrustedRootCertificates = d.TrustedRoots.ToArray();
            s.CoreVersionDec = (float)system.CoreVersion;
            d.ReadPower(s);
            return s;
        }

        /// <summary>
        /// Nothing is cached: every call asks the device.
        /// </summary>
        public void ClearCache()
        {
        }

        public bool GetZeroTouchConfigurationMode()
        {
            return Device().ZeroTouchEnabled;
        }

        public void SetZeroTouchConfigurationMode(bool enabled)
        {
            Device().ZeroTouchEnabled = enabled;
        }

        /// <summary>
        /// Copies of the certificate hash entries of the device.
        /// </summary>
        public CertHashEntry[] GetCertificateHashEntries()
        {
            List<CertHashEntry.HashEntry> hashes = Device().Hashes;
            lock (hashes)
            {
                return hashes.ConvertAll(h => new CertHashEntry { Entry = new CertHashEntry.HashEntry { Active = h.Active, Default = h.Default, FriendlyName = h.FriendlyName, Hash = h.Hash } }).ToArray();
            }
        }

        /// <summary>
        /// Adds a hash that is not a default one; InvalidParameter when the device holds the hash already.
        /// </summary>
        public AmtCallStatus AddCertificateHashEntry(string friendlyName, byte[] hash, bool active)
        {
            List<CertHashEntry.HashEntry> hashes = Device().Hashes;
            lock (hashes)
            {
                if (Find(hashes, hash) != null) return AmtCallStatus.InvalidParameter;
                hashes.Add(new CertHashEntry.HashEntry { FriendlyName = friendlyName, Hash = hash, Active = active });
                return AmtCallStatus.Ok;
            }
        }

        public AmtCallStatus EnableCertificateHashEntry(CertHashEntry entry, bool active)
        {
            List<CertHashEntry.HashEntry> hashes = Device().Hashes;
            lock (hashes)
            {
                CertHashEntry.HashEntry h = Find(hashes, entry.Entry.Hash);
                if (h == null) return AmtCallStatus.InvalidParameter;
                h.Active = active;
                return AmtCallStatus.Ok;
            }
        }

        /// <summary>
        /// Removes a hash entry; NotPermitted for a default one, which can only be disabled.
        /// </summary>
        public AmtCallStatus DeleteCertificateHashEntry(CertHashEntry entry)
        {
            List<CertHashEntry.HashEntry> hashes = Device().Hashes;
            lock (hashes)
            {
                CertHashEntry.HashEntry h = Find(hashes, entry.Entry.Hash);
                if (h == null) return AmtCallStatus.InvalidParameter;
                if (h.Default) return AmtCallStatus.NotPermitted;
                hashes.Remove(h);
                return AmtCallStatus.Ok;
            }
        }

        private static CertHashEntry.HashEntry Find(List<CertHashEntry.HashEntry> hashes, byte[] hash)
        {
            return hashes.Find(h => Utils.BytesToHex(h.Hash) == Utils.BytesToHex(hash));
        }

        /// <summary>
        /// Sets up the device at the system's address, which is in setup mode, through the One-Touch key it holds (as
        /// its TLS pre-shared key): it takes the system's account as its administrator's and leaves setup mode.
        /// AuthenticationFailed when the device holds another key; NotPermitted when it is not in setup mode.
        /// </summary>
        public AmtCallStatus SetupWithKey(string pid, string pps)
        {
            AmtDevice d = AmtDevice.Find(system.HostNameIdentity.DisplayName, system.Port);
            if (d == null) return AmtCallStatus.NotPermitted;
            return d.Setup(pid, pps, system.Username, system.Password);
        }
    }
}
