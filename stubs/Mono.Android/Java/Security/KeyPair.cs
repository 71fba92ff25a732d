// Stand-in for Java's java.security.KeyPair: what a key pair generator returns (the pair itself stays in the KeyStore).
namespace Java.Security
{
    public sealed partial class KeyPair : Java.Lang.Object
    {
    }
}
