/*
 * Keeps link navigation inside the WebView, optionally rewriting each URL through a filter
 * delegate first, and reports page start and finish to a loading-state callback.
 */
using Android.Runtime;
using Android.Webkit;
using Android.Util;

namespace fenlaRix.droid
{
    public class SharedWebViewClient : WebViewClient
    {
        private readonly ToggleProgressIndicatorState _onProgessChanged;
        private readonly FilterUrlToLoad _onLoadNewUrl;

        public delegate void ToggleProgressIndicatorState(LoadingState loadingState);
        public delegate string FilterUrlToLoad(string url);

        public enum LoadingState { Finished, Loading }

        public SharedWebViewClient(ToggleProgressIndicatorState onProgressChanged, FilterUrlToLoad onLoadNewUrl = null)
        {
            this._onProgessChanged = onProgressChanged;
            this._onLoadNewUrl = onLoadNewUrl;
        }

        public override bool ShouldOverrideUrlLoading(WebView view, string url)
        {
            // Without a filter the URL is loaded unchanged; with one, its returned string is what
            // gets loaded.
            if (_onLoadNewUrl != null)
                url = _onLoadNewUrl(url);

            view.LoadUrl(url);
            // Zoom is switched on again each time a link is followed.
            view.Settings.SetSupportZoom(true);
            view.Settings.BuiltInZoomControls = true;

            // True stops the system from handling the URL itself, since it was already loaded
            // here.
            return (true);
        }
        
        public override void OnPageStarted(WebView view, string url, Android.Graphics.Bitmap favicon)
        {
            _onProgessChanged?.Invoke(LoadingState.Loading);
            base.OnPageStarted(view, url, favicon);
        }

        public override void OnPageFinished(WebView view, string url)
        {
            _onProgessChanged?.Invoke(LoadingState.Finished);
            base.OnPageFinished(view, url);
        }
    }
}
