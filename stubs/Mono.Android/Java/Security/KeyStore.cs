// Stand-in for Android's "AndroidKeyStore" (java.security.KeyStore): RSA key pairs kept as PEM files under <device data folder>/keystore (Context.DataFolder).
using System;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace Java.Security
{
    public partial class KeyStore : Java.Lang.Object
    {
        public partial interface ILoadStoreParameter
        {
        }

        public partial interface IProtectionParameter
        {
        }

        public partial interface IEntry
        {
        }

        /// <summary>A stored key pair: the self-signed certificate (with the public key) and the private key.</summary>
        public sealed partial class PrivateKeyEntry : Java.Lang.Object, IEntry
        {
            internal PrivateKeyEntry(X509Certificate2 certificate)
            {
                Certificate = new Cert.Certificate(certificate);
                PrivateKey = new RsaKey(certificate.GetRSAPrivateKey());
            }

            public Cert.Certificate Certificate { get; }

            public IPrivateKey PrivateKey { get; }
        }

        KeyStore()
        {
        }

        public static KeyStore GetInstance(string type)
        {
            if (type != "AndroidKeyStore")
                throw new NotSupportedException(type);
            return new KeyStore();
        }

        /// <summary>Nothing to read ahead: the store reads its folder on every call.</summary>
        public void Load(ILoadStoreParameter param)
        {
        }

        public bool ContainsAlias(string alias) => System.IO.File.Exists(PathOf(alias));

        /// <summary>The entry stored under alias, or null when there is none.</summary>
        public IEntry GetEntry(string alias, IProtectionParameter protParam)
        {
            if (!ContainsAlias(alias))
                return null;
            var pem = System.IO.File.ReadAllText(PathOf(alias));
            return new PrivateKeyEntry(X509Certificate2.CreateFromPem(pem, pem));
        }

        /// <summary>Stores a new pair under alias (used by the AndroidKeyStore key pair generator).</summary>
        internal static void Save(string alias, X509Certificate2 certificate, RSA key)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(PathOf(alias)));
            System.IO.File.WriteAllText(PathOf(alias), certificate.ExportCertificatePem() + "\n" + key.ExportPkcs8PrivateKeyPem() + "\n");
        }

        static string PathOf(string alias) => Path.Combine(Android.Content.Context.DataFolder, "keystore", alias + ".pem");
    }
}
