using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using fenlarix.shared.Entities;
using fenlarix.shared.ServiceLayer;

namespace fenlaRix.droid
{
    /// <summary>
    /// Live tab of the session details: the session's stream page in a web view, with a progress
    /// layout until the first page has loaded.
    /// </summary>
    public class SessionDetailsLiveFragment : Android.Support.V4.App.Fragment, IFragmentVisibilityListener
    {
        private string _videoUrl;

        private WebView _webView;
        private LinearLayout _linearLayoutProgress;
        private bool _firstLoading = true;

        public SessionDetailsLiveFragment() { }

        public SessionDetailsLiveFragment(FragmentActivity activity, EventView eventView, string videoUrl)
        {
            // As for the event's live tile, "{USER_ID}" in the URL stands for the app user's id.
            _videoUrl = videoUrl?.Replace("{USER_ID}", GenericService.CurrentAppUser.id.ToString());
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.lay_session_qand_a_fragment, container, false);
            _webView = view.FindViewById<WebView>(Resource.Id.webview);
            _linearLayoutProgress = view.FindViewById<LinearLayout>(Resource.Id.linearlayout_progress);

            _webView.SetWebChromeClient(new WebChromeClient());
            _webView.SetWebViewClient(new SharedWebViewClient(OnWebViewClientLoadingStateChanged));
            _webView.Settings.JavaScriptEnabled = true;
            _webView.SetBackgroundColor(Android.Graphics.Color.Transparent);

            if (!string.IsNullOrEmpty(_videoUrl))
                _webView.LoadUrl(_videoUrl);

            return view;
        }

        /// <summary>
        /// Reloads the stream each time the tab is shown, since a live page may have ended or moved
        /// on meanwhile.
        /// </summary>
        public void OnFragmentBecomesVisible()
        {
            if (_webView != null && !string.IsNullOrEmpty(_videoUrl))
                _webView.LoadUrl(_videoUrl);
        }

        /// <summary>
        /// Only the first load shows the progress layout, so reloads keep the page visible.
        /// </summary>
        private void OnWebViewClientLoadingStateChanged(SharedWebViewClient.LoadingState loadingState)
        {
            if (!_firstLoading)
                return;

            if (loadingState == SharedWebViewClient.LoadingState.Loading)
            {
                _linearLayoutProgress.Visibility = ViewStates.Visible;
            }
            else
            {
                _linearLayoutProgress.Visibility = ViewStates.Gone;
                _firstLoading = false;
            }
        }
    }
}
