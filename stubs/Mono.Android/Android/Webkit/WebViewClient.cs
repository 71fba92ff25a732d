// Stand-in for Android's web view clients: WebViewClient hears of page loads and may take over navigations, WebChromeClient hears of progress and file choosers.
using Android.Content;
using Android.Graphics;

namespace Android.Webkit
{
    public partial class WebViewClient : Java.Lang.Object
    {
        /// <summary>True when the client handles the navigation itself; false lets the web view load it.</summary>
        public virtual bool ShouldOverrideUrlLoading(WebView view, string url) => false;

        public virtual void OnPageStarted(WebView view, string url, Bitmap favicon)
        {
        }

        public virtual void OnPageFinished(WebView view, string url)
        {
        }
    }

    public partial class WebChromeClient : Java.Lang.Object
    {
        public virtual void OnProgressChanged(WebView view, int newProgress)
        {
        }

        /// <summary>True when the client shows a file chooser and will answer the callback.</summary>
        public virtual bool OnShowFileChooser(WebView webView, IValueCallback filePathCallback, FileChooserParams fileChooserParams) => false;

        public abstract partial class FileChooserParams : Java.Lang.Object
        {
            /// <summary>The chosen files from the chooser activity's result: its data URI when it answered OK, else null.</summary>
            public static Android.Net.Uri[] ParseResult(int resultCode, Intent data) => resultCode == (int)App.Result.Ok && data?.Data != null ? new[] { data.Data } : null;
        }
    }

    public partial interface IValueCallback
    {
        void OnReceiveValue(Java.Lang.Object value);
    }
}
