// Stand-in for Java's javax.security.auth.x500.X500Principal: an X.500 distinguished name such as "CN=Name, O=Org".
namespace Javax.Security.Auth.X500
{
    public sealed partial class X500Principal : Java.Lang.Object
    {
        public X500Principal(string name)
        {
            Name = name;
        }

        internal string Name { get; }
    }
}
