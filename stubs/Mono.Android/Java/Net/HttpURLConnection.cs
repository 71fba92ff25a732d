// Stand-in for Java's java.net.HttpURLConnection: a GET request sent through HttpClient.
using System;
using System.Net;
using System.Net.Http;

namespace Java.Net
{
    public partial class HttpURLConnection : Java.Lang.Object
    {
        static readonly HttpClient Client = new HttpClient();

        readonly Uri _uri;
        HttpStatusCode? _responseCode;

        internal HttpURLConnection(Uri uri)
        {
            _uri = uri;
        }

        /// <summary>Sends the request on first read (redirects followed) and gives the status code of the response.</summary>
        public HttpStatusCode ResponseCode
        {
            get
            {
                if (_responseCode == null)
                {
                    using (var response = Client.Send(new HttpRequestMessage(HttpMethod.Get, _uri), HttpCompletionOption.ResponseHeadersRead))
                        _responseCode = response.StatusCode;
                }
                return _responseCode.Value;
            }
        }
    }
}
