// Stand-in for Java's java.security.cert.Certificate: a stored X.509 certificate and its public key.
using System.Security.Cryptography.X509Certificates;

namespace Java.Security.Cert
{
    public partial class Certificate : Java.Lang.Object
    {
        readonly X509Certificate2 _certificate;

        internal Certificate(X509Certificate2 certificate)
        {
            _certificate = certificate;
        }

        public IPublicKey PublicKey => new RsaKey(_certificate.GetRSAPublicKey());
    }
}
