// Replacement for RestSharp.Portable (not served by NuGet): the members ServiceLayer/GenericService.cs calls, over HttpClient.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace RestSharp.Portable
{
    public enum ParameterType { GetOrPost, RequestBody }

    public interface IAuthenticator
    {
        void Authenticate(HttpRequestMessage message);
    }

    public interface IRestResponse
    {
        HttpStatusCode StatusCode { get; }
        string Content { get; }
    }

    public interface IRestResponse<T> : IRestResponse
    {
        T Data { get; }
    }

    class RestResponse<T> : IRestResponse<T>
    {
        public HttpStatusCode StatusCode { get; set; }
        public string Content { get; set; }
        public T Data { get; set; }
    }

    public class RestRequest
    {
        readonly List<Tuple<string, object, ParameterType>> parameters = new List<Tuple<string, object, ParameterType>>();
        readonly List<Tuple<string, Stream, string>> files = new List<Tuple<string, Stream, string>>();

        public RestRequest(string resource, HttpMethod method)
        {
            Resource = resource;
            Method = method;
        }

        public string Resource { get; }

        public HttpMethod Method { get; }

        public void AddParameter(string name, object value)
        {
            AddParameter(name, value, ParameterType.GetOrPost);
        }

        public void AddParameter(string name, object value, ParameterType type)
        {
            parameters.Add(Tuple.Create(name, value, type));
        }

        public void AddFile(string name, Stream stream, string fileName)
        {
            files.Add(Tuple.Create(name, stream, fileName));
        }

        /// <summary>
        /// Query parameters go into the URL; a body parameter becomes JSON, sent alone or, with files,
        /// as one part of a multipart form beside them.
        /// </summary>
        internal HttpRequestMessage ToMessage(string baseUrl)
        {
            var url = new StringBuilder(baseUrl.EndsWith("/") || Resource.StartsWith("/") ? baseUrl : baseUrl + "/").Append(Resource);
            var query = parameters.Where(p => p.Item3 == ParameterType.GetOrPost).ToList();
            // Every GetOrPost parameter is appended to the query string, whatever the method.
            // RestSharp instead sends them as a form-encoded body on POST.
            for (int i = 0; i < query.Count; i++)
                url.Append(i == 0 ? '?' : '&').Append(Uri.EscapeDataString(query[i].Item1)).Append('=').Append(Uri.EscapeDataString(Convert.ToString(query[i].Item2)));
            var message = new HttpRequestMessage(Method, url.ToString());
            var body = parameters.FirstOrDefault(p => p.Item3 == ParameterType.RequestBody);
            StringContent json = body == null ? null : new StringContent(JsonConvert.SerializeObject(body.Item2), Encoding.UTF8, "application/json");
            if (files.Count == 0)
            {
                message.Content = json;
                return message;
            }
            var form = new MultipartFormDataContent();
            if (json != null)
                form.Add(json, body.Item1);
            foreach (var file in files)
            {
                var part = new StreamContent(file.Item2);
                part.Headers.ContentType = new MediaTypeHeaderValue("application/octet-stream");
                form.Add(part, file.Item1, file.Item3);
            }
            message.Content = form;
            return message;
        }
    }

    public class RestClient
    {
        static readonly System.Net.Http.HttpClient http = new System.Net.Http.HttpClient();

        public RestClient(string baseUrl)
        {
            BaseUrl = baseUrl;
        }

        public string BaseUrl { get; }

        public IAuthenticator Authenticator { get; set; }

        public async Task<IRestResponse> Execute(RestRequest request)
        {
            return await Execute<object>(request, false);
        }

        public Task<IRestResponse<T>> Execute<T>(RestRequest request)
        {
            return Execute<T>(request, true);
        }

        /// <summary>
        /// A status other than 2xx throws HttpRequestException with the numeric code in its message;
        /// a host that cannot be reached throws WebException.
        /// </summary>
        async Task<IRestResponse<T>> Execute<T>(RestRequest request, bool deserialize)
        {
            var message = request.ToMessage(BaseUrl);
            Authenticator?.Authenticate(message);
            HttpResponseMessage response;
            try
            {
                response = await http.SendAsync(message).ConfigureAwait(false);
            }
            catch (HttpRequestException e) when (e.StatusCode == null)
            {
                throw new WebException(e.Message, e, WebExceptionStatus.ConnectFailure, null);
            }
            response.EnsureSuccessStatusCode();
            var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
            return new RestResponse<T>
            {
                StatusCode = response.StatusCode,
                Content = content,
                Data = deserialize && content.Length > 0 ? JsonConvert.DeserializeObject<T>(content) : default(T)
            };
        }
    }
}

namespace RestSharp.Portable.Authenticators
{
    public class HttpBasicAuthenticator : IAuthenticator
    {
        readonly string user;
        readonly string password;

        public HttpBasicAuthenticator(string user, string password)
        {
            this.user = user;
            this.password = password;
        }

        public void Authenticate(HttpRequestMessage message)
        {
            message.Headers.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.UTF8.GetBytes(user + ":" + password)));
        }
    }
}
