// Stand-in for Android's WebView: keeps the URL and the page (loaded data or a local file) and tells its clients about loads and navigations; the screen shows the page's text.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Util;
using Android.Views;

namespace Android.Webkit
{
    public partial class WebView : View
    {
        WebViewClient _client;
        WebChromeClient _chromeClient;

        public WebView(Context context) : base(context)
        {
        }

        public WebView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public WebSettings Settings { get; } = new WebSettings();

        public string Url { get; private set; }

        /// <summary>The HTML of the page shown (loaded data or a local file), or null for a page from the network.</summary>
        internal string Data { get; private set; }

        internal bool Paused { get; private set; }

        public void SetWebViewClient(WebViewClient client) => _client = client;

        public void SetWebChromeClient(WebChromeClient client) => _chromeClient = client;

        public static void SetWebContentsDebuggingEnabled(bool enabled)
        {
        }

        /// <summary>Loads the page; javascript: URLs run in the page (no script engine here), other loads finish on the UI thread as on Android.</summary>
        public void LoadUrl(string url)
        {
            if (url.StartsWith("javascript:")) return;
            Load(url, null);
        }

        public void LoadDataWithBaseURL(string baseUrl, string data, string mimeType, string encoding, string historyUrl) => Load(baseUrl ?? "about:blank", data ?? "");

        void Load(string url, string data)
        {
            Url = url;
            Data = data ?? Local(url);
            new Handler(Looper.MainLooper).Post(() =>
            {
                if (Url != url) return;
                _client?.OnPageStarted(this, url, null);
                _chromeClient?.OnProgressChanged(this, 10);
                _chromeClient?.OnProgressChanged(this, 100);
                _client?.OnPageFinished(this, url);
            });
        }

        /// <summary>The file behind a file: URL (file:///android_asset/ is the app's assets), or null.</summary>
        static string Local(string url)
        {
            const string assets = "file:///android_asset/";
            try
            {
                if (url.StartsWith(assets))
                    using (var reader = new StreamReader(AssetManager.Current.Open(Uri.UnescapeDataString(url.Substring(assets.Length)))))
                        return reader.ReadToEnd();
                if (url.StartsWith("file://") && File.Exists(new Uri(url).LocalPath)) return File.ReadAllText(new Uri(url).LocalPath);
            }
            catch (Java.IO.IOException)
            {
            }
            return null;
        }

        /// <summary>The page navigates (a link or a form is followed): the client may take it over, otherwise the web view loads it; without a client the browser opens it, as on Android.</summary>
        internal void Navigate(string url)
        {
            if (!Regex.IsMatch(url, "^[a-zA-Z][a-zA-Z0-9+.-]*:") && Uri.TryCreate(Url ?? "", UriKind.Absolute, out var page) && Uri.TryCreate(page, url, out var absolute))
                url = absolute.ToString();
            if (_client == null)
                Context.StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse(url)));
            else if (!_client.ShouldOverrideUrlLoading(this, url))
                LoadUrl(url);
        }

        public void OnPause() => Paused = true;

        public void OnResume() => Paused = false;

        public void PauseTimers()
        {
        }

        public void ResumeTimers()
        {
        }

        internal override string Describe() => Url == null ? null : "url " + Url;

        /// <summary>The page's text, one line per block; links show their target in brackets.</summary>
        internal override void RenderChildren(StringBuilder sb, string indent)
        {
            foreach (var line in TextLines()) sb.Append(indent).AppendLine(line);
        }

        internal override bool ShowsText(string text, StringComparison comparison) => TextLines().Any(l => string.Equals(l, text, comparison));

        IEnumerable<string> TextLines()
        {
            if (string.IsNullOrEmpty(Data)) return Enumerable.Empty<string>();
            var html = Regex.Replace(Data, @"<(script|style|head)\b.*?</\1\s*>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            html = Regex.Replace(html, @"<a\b[^>]*href\s*=\s*[""']([^""']*)[""'][^>]*>(.*?)</a\s*>", "$2 [$1]", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            html = Regex.Replace(html, @"<(br|/p|/div|/h\d|/li|/tr|/table|/form)\b[^>]*>", "\n", RegexOptions.IgnoreCase);
            html = WebUtility.HtmlDecode(Regex.Replace(html, @"<[^>]*>", " "));
            return html.Split('\n').Select(l => Regex.Replace(l, @"\s+", " ").Trim()).Where(l => l.Length > 0);
        }
    }
}
