// Stand-in for Java's java.net.URL: an absolute http(s) address that opens connections.
using System;

namespace Java.Net
{
    public partial class URL : Java.Lang.Object
    {
        readonly Uri _uri;

        /// <summary>Parses spec; a malformed address throws UriFormatException.</summary>
        public URL(string spec)
        {
            _uri = new Uri(spec, UriKind.Absolute);
        }

        public HttpURLConnection OpenConnection() => new HttpURLConnection(_uri);
    }
}
