// Stand-in for Android's Uri: parses a URI string into scheme, authority, path and query (RFC 3986, appendix B).
using System.Text.RegularExpressions;

namespace Android.Net
{
    public partial class Uri : Java.Lang.Object, OS.IParcelable
    {
        static readonly Regex Parts = new Regex(@"^(?:([^:/?#]+):)?(?://([^/?#]*))?([^?#]*)(?:\?([^#]*))?(?:#(.*))?");
        readonly string _text;

        Uri(string text)
        {
            _text = text;
            var m = Parts.Match(text);
            Scheme = m.Groups[1].Success ? m.Groups[1].Value : null;
            Authority = m.Groups[2].Success ? m.Groups[2].Value : null;
            // Kept percent-encoded, unlike Android's Path, Authority and Query, which decode it.
            Path = m.Groups[3].Value;
            Query = m.Groups[4].Success ? m.Groups[4].Value : null;
        }

        public static Uri Parse(string uriString) => new Uri(uriString);

        public string Scheme { get; }

        public string Authority { get; }

        public string Path { get; }

        public string Query { get; }

        public override string ToString() => _text;
    }
}
