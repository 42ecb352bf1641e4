/*
 * Holds a named, serializable set of security settings and applies it to one managed system
 * through PerformAction. The method pushes trusted names, enabled interfaces, the redirection
 * listener state, a random key, user ACL entries and trusted root certificates, then handles TLS.
 * With no issuer thumbprint it can only clear TLS. With an issuer thumbprint it issues a new
 * certificate named after the system's DNS name, address or platform id and installs it by one of
 * two paths chosen by core version. Everything ends in one CommitChanges call, after which the
 * client's TLS flag and saved settings follow the remote authentication mode.
 */
using System;
using ManageabilityDirectorTool.Properties;

namespace ManageabilityDirectorTool
{
    /// <summary>
    /// Marked serializable so a template and all its field values can be stored and restored as one
    /// object.
    /// </summary>
    [Serializable]
    public class SecurityTemplate : SecurityTemplateChange
    {
        public String Name;
        /// <summary>
        /// Starts as a fresh object, so PerformAction passes a non-null value to
        /// SetEnabledInterfaces unless the field is reassigned.
        /// </summary>
        public ManageabilityStack.AmtSecurityAdmin.EnabledInterfaces EnabledInterfaces = new ManageabilityStack.AmtSecurityAdmin.EnabledInterfaces();
        public CrlType[] Crls;
        public String[] TrustedFqdnCN;
        /// <summary>
        /// Null means no certificate is issued and TLS can only be turned off; any other value,
        /// even an empty string, takes the issuing path, where a thumbprint the form cannot resolve
        /// ends the run with a warning.
        /// </summary>
        public String TLSCertificateIssuerTP;
        /// <summary>
        /// Each thumbprint is resolved through the form; entries it cannot find are skipped without
        /// notice.
        /// </summary>
        public String[] TrustedRootCertificatesTP;
        public TlsAthenticationType TlsAthenticationLocal;
        /// <summary>
        /// Both modes go to SetTlsOptions; the remote mode also decides, after the commit, whether
        /// the client connects with TLS.
        /// </summary>
        public TlsAthenticationType TlsAthenticationRemote;
        public KerberosOptionsType KerberosOptions;
        public String AdminAclEntry;
        public String AdminAclPassword;
        public ManageabilityStack.AmtSecurityAdmin.AmtUserAcl[] UserAclEntries;
        /// <summary>
        /// The issue fields are read only when a TLS certificate is issued, as subject
        /// organisation, country code and key size.
        /// </summary>
        public String IssueOrganisation = Resources.SampleOrganisation;
        public String IssueCountryCode = Resources.SampleCertificateCountryCode;
        public int IssueKeySize = 1024;
        public bool RedirectionPort = false;
        public int ActivePowerPackage;
        public int ActiveStateAC;
        public int WakeOnNetAccessThresholdAC;
        public int WakeOnNetAccessSleepTimer;


        /// <summary>
        /// Only the name is set; the array fields stay null and the rest keep their defaults until
        /// assigned.
        /// </summary>
        public SecurityTemplate(String name)
        { 
            Name = name;
        }

        public ManageabilityStack.AmtCallStatus PerformAction(MainForm form, ManageabilityStack.AmtSystem system)
        {
            // Systems reporting AmtRev 1 get 0xFFFE, cast to a status, before anything is logged
            // or changed.
            if (system.AmtRev == 1)
                return (ManageabilityStack.AmtCallStatus)0xfffe;

            ManageabilityStack.AmtCallStatus status = ManageabilityStack.AmtCallStatus.Ok;

            form.AddProvisioningServerLog(string.Format(Resources.Config_With_Profile, system.HostNameIdentity.DisplayName, Name));
            system.SecurityAdmin.SetTrustedFqdnCN(TrustedFqdnCN);
            system.SecurityAdmin.SetEnabledInterfaces(this.EnabledInterfaces);
            system.Redirection.SetRedirectionListenerState(RedirectionPort);
            system.SecurityAdmin.SetRngKey();

            // User ACL Entries
            status = system.SecurityAdmin.ResetUserAclEntriesEx(UserAclEntries);
            // An ACL failure only warns and the run goes on; this status is returned at the end
            // only if no later TLS call replaces it and the commit succeeds.
            if (status != ManageabilityStack.AmtCallStatus.Ok)
                System.Windows.Forms.MessageBox.Show(form, Resources.MsgBox_SetACL_Err + status.ToString(), Resources.MsgBox_SetACL_Err_Title, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);

            // Trusted Root Certificates
            system.SecurityAdmin.DeleteAllTrustedRootCertificates();
            // Existing roots are deleted first, so a null or empty list leaves none on the device;
            // if no thumbprint resolves, an empty array is still sent.
            if(TrustedRootCertificatesTP != null && TrustedRootCertificatesTP.Length > 0)
            {
                System.Collections.ArrayList rootCerts = new System.Collections.ArrayList();
                foreach(String tp in TrustedRootCertificatesTP)
                {
                    System.Security.Cryptography.X509Certificates.X509Certificate2 cert = form.GetCertFromThumpprint(tp);
                    if(cert != null) rootCerts.Add(cert);
                }
                System.Security.Cryptography.X509Certificates.X509Certificate2[] rootCertArray = (System.Security.Cryptography.X509Certificates.X509Certificate2[])rootCerts.ToArray(typeof(System.Security.Cryptography.X509Certificates.X509Certificate2));
                system.SecurityAdmin.SetTrustedRootCertificates(rootCertArray);
            }

            // TLS options
            if (TLSCertificateIssuerTP == null)
            {
                // Without an issuer, TLS is touched only when both sides are None; any other mix
                // leaves the device's TLS options and certificate as they are.
                if (TlsAthenticationLocal == TlsAthenticationType.None && TlsAthenticationRemote == TlsAthenticationType.None)
                {
                    system.SecurityAdmin.SetTlsOptions(TlsAthenticationLocal, TlsAthenticationRemote);

                    // On core 2.5 and later the bound certificate is unbound with handle 0 before
                    // it is removed from the store; the removal's status becomes the one returned
                    // if the commit succeeds.
                    if (system.CoreVersion >= 2.5)
                    {
                        uint currentCertHandle;
                        bool found;
                        status = system.SecurityAdmin.GetTLSCredentials(out currentCertHandle, out found);
                        if (status == ManageabilityStack.AmtCallStatus.Ok)
                        {
                            if (found)
                            {
                                status = system.SecurityAdmin.SetTlsCredentials(0, false);
                                status = system.SecurityAdmin.CertStoreRemoveCertificate(currentCertHandle);
                            }
                        }
                    }
                    
                }
            }
            else
            {
                // Builds the certificate's subject names. A DNS name such as host.corp.example
                // gives host.corp.example, host and host$iME. With no DNS name, one address is
                // used, taken from IPAddress, from parsing the display name, or from a lookup of
                // it, falling back to Resources.Unknown.
                String dnsName = system.GetDnsName();
                System.Collections.ArrayList names = new System.Collections.ArrayList();

                if (dnsName == null)
                {
                    if (system.IPAddress != null)
                    {
                        names.Add(system.IPAddress.ToString());
                    }
                    else
                    {
                        try
                        {
                            // Parse throws when the display name is not an address; the catch
                            // leaves the list empty so the lookup below runs.
                            names.Add(System.Net.IPAddress.Parse(system.HostNameIdentity.DisplayName).ToString());
                        }
                        catch (Exception) { }
                        if (names.Count == 0)
                        {
                            try
                            {
                                // Takes the first resolved address; a failed lookup or an empty
                                // address list lands in the catch and adds Resources.Unknown.
                                names.Add(System.Net.Dns.GetHostEntry(system.HostNameIdentity.DisplayName).AddressList[0].ToString());
                            }
                            catch (Exception)
                            {
                                names.Add(Resources.Unknown);
                            }
                        }
                    }
                }
                else
                {
                    names.Add(dnsName);
                    String shortName = dnsName;
                    int dot = dnsName.IndexOf(".");
                    // A name with no dot is not added twice; it is still added with the $iME
                    // suffix, so "host" gives host and host$iME.
                    if (dot >= 0)
                    {
                        shortName = shortName.Substring(0, dot);
                        names.Add(shortName);
                    }
                    names.Add(shortName + "$iME");
                }
                // The platform id is added as one more name only when it is not the all-zero Guid.
                if (!system.PlatformId.Equals(Guid.Empty))
                {
                    names.Add("Device (UUID: " + system.PlatformId.ToString() + ")");
                }

                System.Security.Cryptography.X509Certificates.X509Certificate2 cert = null;
                if (TLSCertificateIssuerTP != null && TLSCertificateIssuerTP.Length > 0)
                {
                    cert = form.GetCertFromThumpprint(TLSCertificateIssuerTP);
                }

                // A thumbprint that is empty or not found returns 0xFFFE before CommitChanges
                // runs.
                if (cert == null)
                {
                    System.Windows.Forms.MessageBox.Show(form, Resources.MsgBox_SetTLSCert_No_Setup, Resources.MsgBox_SetTLSKeyCert_Err, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    return (ManageabilityStack.AmtCallStatus)0xFFFE;
                }

                System.Security.Cryptography.X509Certificates.X509Certificate2 newCert = ManageabilityStack.CertificateOperations.IssueSignedCert(form.GetCertFromThumpprint(TLSCertificateIssuerTP), (string[])names.ToArray(typeof(String)), IssueOrganisation, IssueCountryCode, IssueKeySize, ManageabilityStack.CertificateOperations.IssueCertType.Tls);
                // If issuing fails, 0xFFFF is returned, also without a commit.
                if (newCert == null)
                {
                    return (ManageabilityStack.AmtCallStatus)0xFFFF;
                }

                // Below core 2.5 the key bytes go with a chain built with revocation checks off;
                // ChainElements runs from the new certificate toward its root, so the array sent
                // starts with that certificate.
                if (system.CoreVersion < 2.5)
                {
                    System.Security.Cryptography.X509Certificates.X509Chain newCertChain = new System.Security.Cryptography.X509Certificates.X509Chain();
                    newCertChain.ChainPolicy = new System.Security.Cryptography.X509Certificates.X509ChainPolicy();
                    newCertChain.ChainPolicy.RevocationMode = System.Security.Cryptography.X509Certificates.X509RevocationMode.NoCheck;
                    newCertChain.Build(newCert);

                    System.Collections.ArrayList newChain = new System.Collections.ArrayList();
                    foreach (System.Security.Cryptography.X509Certificates.X509ChainElement element in newCertChain.ChainElements)
                    {
                        newChain.Add(element.Certificate);
                    }

                    System.Security.Cryptography.X509Certificates.X509Certificate2[] newCertChainArray = (System.Security.Cryptography.X509Certificates.X509Certificate2[])newChain.ToArray(typeof(System.Security.Cryptography.X509Certificates.X509Certificate2));
                    byte[] newCertPkcs10 = ManageabilityStack.CertificateOperations.GetPkcs10PrivateKeyFromCert(newCert);
                    status = system.SecurityAdmin.SetTLSKeyAndCertificate(newCertPkcs10, newCertChainArray);
                }
                else
                {
                    // The current handle is read first so the old certificate can be removed once
                    // the new one is bound; this call's status is overwritten by the add below.
                    uint currentCertHandle;
                    bool found;
                    status = system.SecurityAdmin.GetTLSCredentials(out currentCertHandle, out found);

                    byte[] newCertPkcs1 = ManageabilityStack.CertificateOperations.GetPkcs1PrivateKeyFromCert(newCert);
                    uint certHandle;
                    status = system.SecurityAdmin.CertStoreAddCertificate(newCert, newCertPkcs1, out certHandle);
                    if (status == ManageabilityStack.AmtCallStatus.Ok)
                    {
                        status = system.SecurityAdmin.SetTlsCredentials(certHandle, true);
                    }
                    // The old certificate is removed only once the new one is bound; the status from
                    // that removal is not kept.
                    if (found && status == ManageabilityStack.AmtCallStatus.Ok)
                    {
                        system.SecurityAdmin.CertStoreRemoveCertificate(currentCertHandle);
                    }
                }

                // Any failed install step shows a warning and returns 0xFFFE, so nothing is
                // committed.
                if (status != ManageabilityStack.AmtCallStatus.Ok)
                {
                    System.Windows.Forms.MessageBox.Show(form, Resources.MsgBox_SetTLSKeyCert + status.ToString(), Resources.MsgBox_SetTLSKeyCert_Err, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    return (ManageabilityStack.AmtCallStatus)0xFFFE;
                }
                // TLS options are set only after the new credentials are in place.
                system.SecurityAdmin.SetTlsOptions(TlsAthenticationLocal, TlsAthenticationRemote);
            }
            // The connection mode is switched only after a successful commit, matching what the
            // device now expects on its next session, and only when the TLS options were set: with
            // no issuer and TLS on either side the device keeps its TLS setup.
            ManageabilityStack.AmtCallStatus commitStatus = system.SecurityAdmin.CommitChanges();
            if (commitStatus == ManageabilityStack.AmtCallStatus.Ok &&
                (TLSCertificateIssuerTP != null || (TlsAthenticationLocal == TlsAthenticationType.None && TlsAthenticationRemote == TlsAthenticationType.None)))
            {
                // When the client's TLS use no longer matches the remote mode, it disconnects,
                // flips UseTls and saves settings so the next session connects the new way; if
                // they already match, nothing changes.
                if (system.UseTls && TlsAthenticationRemote == TlsAthenticationType.None)
                {
                    system.Disconnect();
                    system.UseTls = false;
                    form.SaveSettings();
                }
                else if (!system.UseTls && TlsAthenticationRemote != TlsAthenticationType.None)
                {
                    system.Disconnect();
                    system.UseTls = true;
                    form.SaveSettings();
                }
            }

            // A failed commit is returned; otherwise the last step's status.
            return commitStatus != ManageabilityStack.AmtCallStatus.Ok ? commitStatus : status;
        }
    }
}
