// Stand-in for Java's javax.crypto.Cipher: "RSA/ECB/PKCS1Padding" over System.Security.Cryptography.RSA.
using System;
using System.IO;
using System.Security.Cryptography;
using Java.Security;

namespace Javax.Crypto
{
    public enum CipherMode
    {
        EncryptMode = 1,
        DecryptMode = 2
    }

    public partial class Cipher : Java.Lang.Object
    {
        readonly MemoryStream _input = new MemoryStream();
        CipherMode _mode;
        RSA _key;

        Cipher()
        {
        }

        /// <summary>Only RSA with PKCS#1 v1.5 padding (any block mode name, as RSA has one block).</summary>
        public static Cipher GetInstance(string transformation)
        {
            if (!transformation.StartsWith("RSA/") || !transformation.EndsWith("/PKCS1Padding"))
                throw new NotSupportedException(transformation);
            return new Cipher();
        }

        public void Init(CipherMode opmode, IKey key)
        {
            _mode = opmode;
            _key = ((RsaKey)key).Rsa;
            _input.SetLength(0);
        }

        /// <summary>Collects input; RSA gives its output only at DoFinal.</summary>
        internal void Update(byte[] input, int offset, int count) => _input.Write(input, offset, count);

        internal byte[] DoFinal()
        {
            var data = _input.ToArray();
            _input.SetLength(0);
            return _mode == CipherMode.EncryptMode ? _key.Encrypt(data, RSAEncryptionPadding.Pkcs1) : _key.Decrypt(data, RSAEncryptionPadding.Pkcs1);
        }
    }
}
