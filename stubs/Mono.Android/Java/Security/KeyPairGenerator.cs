// Stand-in for Java's java.security.KeyPairGenerator ("RSA" of the "AndroidKeyStore" provider): makes an RSA pair with a self-signed certificate and stores it.
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Android.Security;
using Java.Security.Spec;

namespace Java.Security
{
    public partial class KeyPairGenerator : Java.Lang.Object
    {
        KeyPairGeneratorSpec _spec;

        KeyPairGenerator()
        {
        }

        public static KeyPairGenerator GetInstance(string algorithm, string provider)
        {
            if (algorithm != "RSA" || provider != "AndroidKeyStore")
                throw new NotSupportedException(algorithm + " from " + provider);
            return new KeyPairGenerator();
        }

        public void Initialize(IAlgorithmParameterSpec @params)
        {
            _spec = (KeyPairGeneratorSpec)@params;
        }

        /// <summary>Creates a 2048-bit pair, certifies it for the spec's subject, serial number and dates, and stores it under the spec's alias.</summary>
        public KeyPair GenerateKeyPair()
        {
            using (var rsa = RSA.Create(2048))
            {
                var request = new CertificateRequest(new X500DistinguishedName(_spec.Subject.Name), rsa, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
                using (var certificate = request.Create(request.SubjectName, X509SignatureGenerator.CreateForRSA(rsa, RSASignaturePadding.Pkcs1),
                                                        _spec.StartDate, _spec.EndDate, _spec.SerialNumber.Value.ToByteArray(true, true)))
                    KeyStore.Save(_spec.Alias, certificate, rsa);
            }
            return new KeyPair();
        }
    }
}
