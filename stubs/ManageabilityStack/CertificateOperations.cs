// Stand-in for the stack library's certificate helpers: creates and issues real X.509 certificates with
// BouncyCastle, since Mono has no CertificateRequest.
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Operators;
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
            Org.BouncyCastle.X509.X509Certificate issuer = new X509CertificateParser().ReadCertificate(root.RawData);
            AsymmetricKeyParameter issuerKey = DotNetUtilities.GetRsaKeyPair(root.GetRSAPrivateKey().ExportParameters(true)).Private;
            AsymmetricCipherKeyPair keys = NewKeys(keySize);
            X509V3CertificateGenerator gen = NewGenerator(issuer.SubjectDN, MakeName(commonName, organization, country), keys.Public, type == IssueCertType.SUB_CA ? 10 : 5);
            gen.AddExtension(X509Extensions.AuthorityKeyIdentifier, false, new AuthorityKeyIdentifierStructure(issuer));
            gen.AddExtension(X509Extensions.BasicConstraints, true, new BasicConstraints(type == IssueCertType.SUB_CA));
            int usage = KeyUsage.DigitalSignature;
            KeyPurposeID purpose = null;
            switch (type)
            {
                case IssueCertType.SUB_CA: usage = KeyUsage.KeyCertSign | KeyUsage.CrlSign | KeyUsage.DigitalSignature; break;
                case IssueCertType.SERVER_WEBSITE: usage |= KeyUsage.KeyEncipherment; purpose = KeyPurposeID.id_kp_serverAuth; break;
                case IssueCertType.CLIENT_ACCESS: usage |= KeyUsage.KeyEncipherment; purpose = KeyPurposeID.id_kp_clientAuth; break;
                case IssueCertType.CODE_SIGNING: purpose = KeyPurposeID.id_kp_codeSigning; break;
                case IssueCertType.EMAIL: usage |= KeyUsage.KeyEncipherment; purpose = KeyPurposeID.id_kp_emailProtection; break;
                case IssueCertType.EMAIL_SIGN: usage |= KeyUsage.NonRepudiation; purpose = KeyPurposeID.id_kp_emailProtection; break;
            }
            gen.AddExtension(X509Extensions.KeyUsage, true, new KeyUsage(usage));
            if (purpose != null) gen.AddExtension(X509Extensions.ExtendedKeyUsage, false, new ExtendedKeyUsage(purpose));
            if (type == IssueCertType.SERVER_WEBSITE || type == IssueCertType.CLIENT_ACCESS)
                gen.AddExtension(X509Extensions.SubjectAlternativeName, false, new GeneralNames(new GeneralName(GeneralName.DnsName, commonName)));
            return Finish(gen, issuerKey, algorithm, keys.Private);
        }

        private static AsymmetricCipherKeyPair NewKeys(int keySize)
        {
            RsaKeyPairGenerator kpg = new RsaKeyPairGenerator();
            kpg.Init(new KeyGenerationParameters(random, keySize));
            return kpg.GenerateKeyPair();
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

        // Used by the jobs of the certificate manager, security templates and zero-touch setup; not done yet.
        public static bool IsKeyExportable(X509Certificate2 cert) { throw new NotImplementedException(); }
        public static int CheckCertificate(X509Certificate2 cert) { throw new NotImplementedException(); }
        public static string GetCertificateString(string distinguishedName) { throw new NotImplementedException(); }
        public static bool IsAmtRemoteConfig(X509Certificate2 cert) { throw new NotImplementedException(); }
        public static X509Certificate2 GetTrustedRootCert(X509Certificate2 cert) { throw new NotImplementedException(); }
        public static string GetCertThumbprint(X509Certificate2 cert) { throw new NotImplementedException(); }
        public static X509Certificate2 IssueSignedCert(X509Certificate2 root, string[] names, string organization, string country, int keySize, IssueCertType type) { throw new NotImplementedException(); }
        public static byte[] GetPkcs10PrivateKeyFromCert(X509Certificate2 cert) { throw new NotImplementedException(); }
        public static byte[] GetPkcs1PrivateKeyFromCert(X509Certificate2 cert) { throw new NotImplementedException(); }
    }
}
