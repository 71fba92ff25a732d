// Stand-in for Java's java.security.Key, PublicKey and PrivateKey: handles on .NET RSA keys.
using System.Security.Cryptography;

namespace Java.Security
{
    public partial interface IKey
    {
    }

    public partial interface IPublicKey : IKey
    {
    }

    public partial interface IPrivateKey : IKey
    {
    }

    /// <summary>An RSA key (public only, or the full pair for the private side) as the Cipher uses it.</summary>
    internal sealed partial class RsaKey : Java.Lang.Object, IPublicKey, IPrivateKey
    {
        internal RSA Rsa { get; }

        internal RsaKey(RSA rsa)
        {
            Rsa = rsa;
        }
    }
}
