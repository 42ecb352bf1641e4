// Stand-in for the stack library's certificate helpers: creates and issues real X.509 certificates with
// BouncyCastle, since Mono has no CertificateRequest, and stores a certificate with its private key, which Mono's
// store keeps apart.
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Utilities;
using Org.BouncyCastle.X509;
using Org.BouncyCastle.X509.Extension;

namespace ManageabilityStack
{
    /// <summary>
    /// Creates self-signed root certificates and issues certificates signed by a root.
    /// </summary>
    public static class CertificateOperations
    {
        /// <summary>
        /// Signature algorithms; the names are the ones shown in the certificate dialog. (Mono's X509Chain cannot
        /// check a sha224 signature; the others it can.)
        /// </summary>
        public enum SignatureAlgorithm
        {
            sha1WithRSAEncryption,
            sha224WithRSAEncryption,
            sha256WithRSAEncryption,
            sha384WithRSAEncryption,
            sha512WithRSAEncryption,
            md5WithRSAEncryption,
            md2WithRSAEncryption
        }

        /// <summary>
        /// Kinds of certificate that a root can issue.
        /// </summary>
        public enum IssueCertType
        {
            SUB_CA,
            SERVER_WEBSITE,
            CLIENT_ACCESS,
            CODE_SIGNING,
            EMAIL,
            EMAIL_SIGN,
            /// <summary>The TLS certificate of a device.</summary>
            Tls
        }

        private static readonly string[] algorithmNames = { "SHA1WITHRSA", "SHA224WITHRSA", "SHA256WITHRSA", "SHA384WITHRSA", "SHA512WITHRSA", "MD5WITHRSA", "MD2WITHRSA" };
        private static readonly SecureRandom random = new SecureRandom();

        /// <summary>
        /// Writes the certificates of the current user's trusted root store to the file, in PEM.
        /// </summary>
        public static void AllTrustedRootsToPemFile(string file)
        {
            X509Store store = new X509Store(StoreName.Root, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadOnly);
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            foreach (X509Certificate2 c in store.Certificates)
                sb.Append("-----BEGIN CERTIFICATE-----\n").Append(Convert.ToBase64String(c.RawData, Base64FormattingOptions.InsertLineBreaks)).Append("\n-----END CERTIFICATE-----\n");
            store.Close();
            System.IO.File.WriteAllText(file, sb.ToString());
        }

        /// <summary>
        /// Creates a self-signed root (CA) certificate with its private key.
        /// </summary>
        public static X509Certificate2 CreateSelfSignedCert(string commonName, string organization, string country, int keySize, SignatureAlgorithm algorithm)
        {
            AsymmetricCipherKeyPair keys = NewKeys(keySize);
            X509Name name = MakeName(commonName, organization, country);
            X509V3CertificateGenerator gen = NewGenerator(name, name, keys.Public, 20);
            gen.AddExtension(X509Extensions.BasicConstraints, true, new BasicConstraints(true));
            gen.AddExtension(X509Extensions.KeyUsage, true, new KeyUsage(KeyUsage.KeyCertSign | KeyUsage.CrlSign | KeyUsage.DigitalSignature));
            return Finish(gen, keys.Private, algorithm, keys.Private);
        }

        /// <summary>
        /// Issues a certificate of the given type, signed by the root certificate (which must hold its private key).
        /// </summary>
        public static X509Certificate2 IssueSignedCert(X509Certificate2 root, string commonName, string organization, string country, int keySize, IssueCertType type, SignatureAlgorithm algorithm)
        {
            return IssueSignedCert(root, new string[] { commonName }, organization, country, keySize, type, algorithm);
        }

        /// <summary>
        /// Issues a certificate for the names, the first of them its common name; all of them are its subject's
        /// alternative names when it serves TLS.
        /// </summary>
        public static X509Certificate2 IssueSignedCert(X509Certificate2 root, string[] names, string organization, string country, int keySize, IssueCertType type, SignatureAlgorithm algorithm = SignatureAlgorithm.sha256WithRSAEncryption)
        {
            Org.BouncyCastle.X509.X509Certificate issuer = new X509CertificateParser().ReadCertificate(root.RawData);
            AsymmetricKeyParameter issuerKey = PrivateKey(root);
            AsymmetricCipherKeyPair keys = NewKeys(keySize);
            X509V3CertificateGenerator gen = NewGenerator(issuer.SubjectDN, MakeName(names[0], organization, country), keys.Public, type == IssueCertType.SUB_CA ? 10 : 5);
            gen.AddExtension(X509Extensions.AuthorityKeyIdentifier, false, new AuthorityKeyIdentifierStructure(issuer));
            gen.AddExtension(X509Extensions.BasicConstraints, true, new BasicConstraints(type == IssueCertType.SUB_CA));
            int usage = KeyUsage.DigitalSignature;
            KeyPurposeID purpose = null;
            switch (type)
            {
                case IssueCertType.SUB_CA: usage = KeyUsage.KeyCertSign | KeyUsage.CrlSign | KeyUsage.DigitalSignature; break;
                case IssueCertType.SERVER_WEBSITE:
                case IssueCertType.Tls: usage |= KeyUsage.KeyEncipherment; purpose = KeyPurposeID.id_kp_serverAuth; break;
                case IssueCertType.CLIENT_ACCESS: usage |= KeyUsage.KeyEncipherment; purpose = KeyPurposeID.id_kp_clientAuth; break;
                case IssueCertType.CODE_SIGNING: purpose = KeyPurposeID.id_kp_codeSigning; break;
                case IssueCertType.EMAIL: usage |= KeyUsage.KeyEncipherment; purpose = KeyPurposeID.id_kp_emailProtection; break;
                case IssueCertType.EMAIL_SIGN: usage |= KeyUsage.NonRepudiation; purpose = KeyPurposeID.id_kp_emailProtection; break;
            }
            gen.AddExtension(X509Extensions.KeyUsage, true, new KeyUsage(usage));
            if (purpose != null) gen.AddExtension(X509Extensions.ExtendedKeyUsage, false, new ExtendedKeyUsage(purpose));
            if (type == IssueCertType.SERVER_WEBSITE || type == IssueCertType.CLIENT_ACCESS || type == IssueCertType.Tls)
            {
                GeneralName[] alternatives = new GeneralName[names.Length];
                for (int i = 0; i < names.Length; i++)
                {
                    System.Net.IPAddress address;
                    alternatives[i] = System.Net.IPAddress.TryParse(names[i], out address) ? new GeneralName(GeneralName.IPAddress, names[i]) : new GeneralName(GeneralName.DnsName, names[i]);
                }
                gen.AddExtension(X509Extensions.SubjectAlternativeName, false, new GeneralNames(alternatives));
            }
            return Finish(gen, issuerKey, algorithm, keys.Private);
        }

        /// <summary>
        /// A new key pair whose private values fill their whole length: Mono pads a shorter one with zeros when it
        /// exports the key, and its own PKCS#12 reader then refuses the key as malformed, so an exported key was lost.
        /// </summary>
        private static AsymmetricCipherKeyPair NewKeys(int keySize)
        {
            RsaKeyPairGenerator kpg = new RsaKeyPairGenerator();
            kpg.Init(new KeyGenerationParameters(random, keySize));
            while (true)
            {
                AsymmetricCipherKeyPair keys = kpg.GenerateKeyPair();
                RsaPrivateCrtKeyParameters key = (RsaPrivateCrtKeyParameters)keys.Private;
                if (key.Exponent.BitLength > keySize - 8 && new[] { key.P, key.Q, key.DP, key.DQ, key.QInv }.All(v => v.BitLength > keySize / 2 - 8)) return keys;
            }
        }

        private static X509Name MakeName(string commonName, string organization, string country)
        {
            // Most significant part first, so the name shows as "CN=..., O=..., C=...".
            string dn = "CN=" + Escape(commonName);
            if (!string.IsNullOrEmpty(organization)) dn = "O=" + Escape(organization) + "," + dn;
            if (!string.IsNullOrEmpty(country)) dn = "C=" + Escape(country) + "," + dn;
            return new X509Name(dn);
        }

        private static string Escape(string s)
        {
            return s.Replace("\\", "\\\\").Replace(",", "\\,").Replace("+", "\\+").Replace("=", "\\=").Replace("\"", "\\\"");
        }

        private static X509V3CertificateGenerator NewGenerator(X509Name issuer, X509Name subject, AsymmetricKeyParameter publicKey, int years)
        {
            X509V3CertificateGenerator gen = new X509V3CertificateGenerator();
            gen.SetSerialNumber(BigIntegers.CreateRandomInRange(BigInteger.One, BigInteger.One.ShiftLeft(63), random));
            gen.SetIssuerDN(issuer);
            gen.SetSubjectDN(subject);
            gen.SetNotBefore(DateTime.UtcNow.AddDays(-1));
            gen.SetNotAfter(DateTime.UtcNow.AddYears(years));
            gen.SetPublicKey(publicKey);
            gen.AddExtension(X509Extensions.SubjectKeyIdentifier, false, new SubjectKeyIdentifierStructure(publicKey));
            return gen;
        }

        /// <summary>
        /// Signs the certificate and returns it with its private key, through a PKCS#12 blob.
        /// </summary>
        private static X509Certificate2 Finish(X509V3CertificateGenerator gen, AsymmetricKeyParameter signingKey, SignatureAlgorithm algorithm, AsymmetricKeyParameter privateKey)
        {
            Org.BouncyCastle.X509.X509Certificate cert = gen.Generate(new Asn1SignatureFactory(algorithmNames[(int)algorithm], signingKey, random));
            Pkcs12Store store = new Pkcs12StoreBuilder().Build();
            store.SetKeyEntry("cert", new AsymmetricKeyEntry(privateKey), new[] { new X509CertificateEntry(cert) });
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
            {
                store.Save(ms, "x".ToCharArray(), random);
                return new X509Certificate2(ms.ToArray(), "x", X509KeyStorageFlags.Exportable);
            }
        }

        /// <summary>
        /// True when the certificate holds a private key that can be read out of it.
        /// </summary>
        public static bool IsKeyExportable(X509Certificate2 cert)
        {
            if (!cert.HasPrivateKey) return false;
            try
            {
                cert.GetRSAPrivateKey().ExportParameters(true);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// What is wrong with the certificate's chain up to a trusted root (revocation is not checked); 0 when nothing
        /// is.
        /// </summary>
        public static int CheckCertificate(X509Certificate2 cert)
        {
            X509ChainStatusFlags flags = X509ChainStatusFlags.NoError;
            foreach (X509ChainStatus status in BuildChain(cert).ChainStatus) flags |= status.Status;
            return (int)flags;
        }

        private static X509Chain BuildChain(X509Certificate2 cert)
        {
            X509Chain chain = new X509Chain();
            chain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
            X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadOnly);
            chain.ChainPolicy.ExtraStore.AddRange(store.Certificates);
            store.Close();
            chain.Build(cert);
            return chain;
        }

        /// <summary>
        /// The common name of a distinguished name, or the whole name when it has none.
        /// </summary>
        public static string GetCertificateString(string distinguishedName)
        {
            try
            {
                System.Collections.Generic.IList<string> cn = new X509Name(distinguishedName).GetValueList(X509Name.CN);
                if (cn.Count > 0) return cn[0];
            }
            catch (ArgumentException) { }
            return distinguishedName;
        }

        /// <summary>
        /// True for a certificate that a setup server can show to devices in zero-touch setup: one for server
        /// authentication.
        /// </summary>
        public static bool IsAmtRemoteConfig(X509Certificate2 cert)
        {
            foreach (System.Security.Cryptography.X509Certificates.X509Extension e in cert.Extensions)
            {
                X509EnhancedKeyUsageExtension usage = e as X509EnhancedKeyUsageExtension;
                if (usage != null && usage.EnhancedKeyUsages[KeyPurposeID.id_kp_serverAuth.Id] != null) return true;
            }
            return false;
        }

        /// <summary>
        /// The trusted root that the certificate's chain ends in, or null when the chain does not end in one.
        /// </summary>
        public static X509Certificate2 GetTrustedRootCert(X509Certificate2 cert)
        {
            X509Chain chain = BuildChain(cert);
            foreach (X509ChainStatus status in chain.ChainStatus)
                if ((status.Status & (X509ChainStatusFlags.UntrustedRoot | X509ChainStatusFlags.PartialChain)) != 0) return null;
            X509Certificate2 root = chain.ChainElements[chain.ChainElements.Count - 1].Certificate;
            return root.Subject == root.Issuer ? root : null;
        }

        /// <summary>
        /// The certificate's SHA-1 hash in hexadecimal, as devices list the roots they trust.
        /// </summary>
        public static string GetCertThumbprint(X509Certificate2 cert)
        {
            return cert.Thumbprint;
        }

        /// <summary>
        /// The certificate's private key as a DER PrivateKeyInfo, the form that firmware before 2.5 takes.
        /// </summary>
        public static byte[] GetPkcs10PrivateKeyFromCert(X509Certificate2 cert)
        {
            return PrivateKeyInfoFactory.CreatePrivateKeyInfo(PrivateKey(cert)).GetDerEncoded();
        }

        /// <summary>
        /// The certificate's private key as a DER PKCS#1 RSAPrivateKey.
        /// </summary>
        public static byte[] GetPkcs1PrivateKeyFromCert(X509Certificate2 cert)
        {
            return PrivateKeyInfoFactory.CreatePrivateKeyInfo(PrivateKey(cert)).ParsePrivateKey().GetDerEncoded();
        }

        /// <summary>
        /// Adds the certificate to the store with its private key. Mono's store keeps the certificate only, and finds
        /// its key in the key container named after the certificate's hash (of its signed part, by the hash of its
        /// signature), where this puts it.
        /// </summary>
        public static void AddToStore(X509Store store, X509Certificate2 cert)
        {
            string container = MonoKeyContainer(cert);
            if (container != null && IsKeyExportable(cert))
            {
                RSACryptoServiceProvider csp = new RSACryptoServiceProvider(new CspParameters { KeyContainerName = container });
                csp.ImportParameters(cert.GetRSAPrivateKey().ExportParameters(true));
                csp.PersistKeyInCsp = true;
            }
            store.Add(cert);
        }

        /// <summary>
        /// Deletes the private key that AddToStore kept for the certificate under Mono.
        /// </summary>
        public static void DeleteStoredKey(X509Certificate2 cert)
        {
            string container = MonoKeyContainer(cert);
            if (container == null || !cert.HasPrivateKey) return;
            RSACryptoServiceProvider csp = new RSACryptoServiceProvider(new CspParameters { KeyContainerName = container });
            csp.PersistKeyInCsp = false;
            csp.Clear();
        }

        private static string MonoKeyContainer(X509Certificate2 cert)
        {
            Type mono = Type.GetType("Mono.Security.X509.X509Certificate, Mono.Security, Version=4.0.0.0, Culture=neutral, PublicKeyToken=0738eb9f132ed756");
            if (mono == null) return null;
            return Utils.BytesToHex((byte[])mono.GetProperty("Hash").GetValue(Activator.CreateInstance(mono, cert.RawData)));
        }

        private static AsymmetricKeyParameter PrivateKey(X509Certificate2 cert)
        {
            return DotNetUtilities.GetRsaKeyPair(cert.GetRSAPrivateKey().ExportParameters(true)).Private;
        }
    }
}
