using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Widget;
using Android.Webkit;
using Android.OS;
using Android.Views;
using Android.Support.V4.App;
using fenlarix.shared;
using fenlarix.shared.Entities;
using DialogInterface = Android.Content.IDialogInterface;

namespace fenlaRix.droid
{
    /// <summary>
    /// Hosts the Q&amp;A web page for a session. It shows a progress layout during the first load
    /// and a retry dialog when the connection check fails.
    /// </summary>
    public class SessionDetailsQandAFragment : Android.Support.V4.App.Fragment, IFragmentVisibilityListener
    {
        protected const int NO_INTERNET_RETRY_DELAY_MS = 1000;       // no internet in android can last for repeated calls (speedup recovery)
        private const int PROGRESS_INDICATOR_TIMEOUT = 30000;        // after this time, the progress indicator will be hidden anyway

        private WebViewClient _webViewClient;
        private Activity _activity;
        private EventView _eventView;
        private SessionView _sessionView;
        private string _url;

        // views
        private WebView _webView;
        private LinearLayout _linearLayoutProgress;
        private ProgressBar _progressBar;  // this could be a spinning ActivityIndicator as well. Style does not matter, though.

        // control
        private bool _alertOnNoInternet;
        private bool firstLoading = true;

        /// <summary>
        /// The parameterless constructor leaves _url, _activity and _eventView null and
        /// _alertOnNoInternet false, so the no-internet dialog never shows for an instance built
        /// this way.
        /// </summary>
        public SessionDetailsQandAFragment() { }

        public SessionDetailsQandAFragment(Activity activity, EventView eventView, string url)
        {
            _activity = activity;
            _eventView = eventView;
            _url = url;
            _alertOnNoInternet = true;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Loads the layout from the layout resource file.
            var view = inflater.Inflate(Resource.Layout.lay_session_qand_a_fragment, container, false);

            // we can touch the View once we have it
            _webView = view.FindViewById<WebView>(Resource.Id.webview);
            _linearLayoutProgress = view.FindViewById<LinearLayout>(Resource.Id.linearlayout_progress);
            _progressBar = view.FindViewById<ProgressBar>(Resource.Id.progressbar);

            // set up webview
            _webView.SetWebChromeClient(new WebChromeClient());
            // The client reports Loading/Finished back to OnWebViewClientLoadingStateChanged,
            // which drives the progress layout.
            _webViewClient = new SharedWebViewClient(OnWebViewClientLoadingStateChanged);
            _webView.SetWebViewClient(_webViewClient);

            // SetWebContentsDebuggingEnabled exists only from API 19, so older devices skip it.
#if DEBUG
            if ((int)Build.VERSION.SdkInt >= 19)
            {
                WebView.SetWebContentsDebuggingEnabled(true);
            }
#endif

            _webView.Settings.JavaScriptEnabled = true;
            _webView.Settings.LoadWithOverviewMode = true;
            _webView.Settings.UseWideViewPort = true;
            _webView.Settings.SetSupportZoom(true);
            _webView.Settings.BuiltInZoomControls = true;
            // Matches the page's default text size to the app's subtitle font size.
            _webView.Settings.DefaultFontSize = (int)FontUtil.FontSizeSubTitlePx(_activity);
            // MixedContentMode exists only from API 21. Compatibility mode lets an HTTPS page load
            // some HTTP subresources.
            if ((int)Build.VERSION.SdkInt >= 21)
            {
                _webView.Settings.MixedContentMode = MixedContentHandling.CompatibilityMode;
            }

            // load URL immediately, even if the fragment is not visible yet!
            // blank URL is not loaded (i.e. there was no URL for some reason)
            if (_url != null)
                _webView.LoadUrl(_url);

            _webView.SetBackgroundColor(Android.Graphics.Color.Transparent);

            return view;
        }

        /// <summary>
        /// Called when the fragment becomes visible
        /// </summary>
        public void OnFragmentBecomesVisible()
        {
            // The page is reloaded each time the fragment becomes visible, and the connection is
            // checked at once, without the retry delay.
            ActivelyLoadUrlInWebView(true);
        }
        /// <summary>
        /// async void means callers cannot await this, and exceptions from the connection check are
        /// not returned to them. _url is passed to LoadUrl here even when it is null, unlike in
        /// OnCreateView.
        /// </summary>
        protected async void ActivelyLoadUrlInWebView(bool noDelay = false)
        {
            _webView.LoadUrl(_url);
            _webView.SetBackgroundColor(Android.Graphics.Color.Transparent);
            await CheckInternetConnection(noDelay);
        }

        protected async void CheckInternetConnectionAsync(bool noDelay = false)
        {
            await CheckInternetConnection(noDelay);
        }
        /// <summary>
        /// Unless noDelay is set, this waits NO_INTERNET_RETRY_DELAY_MS (1000 ms) before checking.
        /// The dialog's Retry path comes here with the delay, giving the connection time to come
        /// back.
        /// </summary>
        protected async System.Threading.Tasks.Task CheckInternetConnection(bool noDelay = false)
        {
            if (!noDelay)
            {
                await Task.Delay(NO_INTERNET_RETRY_DELAY_MS);
            }

            var reachability = await ReachabilityUtility.BuildReachabilityUtility();
            // Retry calls ActivelyLoadUrlInWebView again, which reloads and checks again. While
            // the connection stays down, each press brings a new dialog after about one second.
            if (_alertOnNoInternet && !reachability.CheckInternet())
            {
                AlertDialog noInternetDialog = new AlertDialog.Builder(_activity, Resource.Style.AlertDialogTheme)
                    .SetTitle(StringConfig.alert_question_title_warning)
                    .SetMessage(StringConfig.alert_message_check_internet)
                    .SetPositiveButton(StringConfig.alert_button_caption_retry, (sender, args) =>
                    {
                        ActivelyLoadUrlInWebView();
                    })
                    .SetNegativeButton(StringConfig.alert_button_caption_cancel, (sender, args) =>
                    {
                    })
                    .Create();

                noInternetDialog.CancelEvent += (sender, args) => { };

                noInternetDialog.Show();
            }

            return;
        }

        /// <summary>
        /// LoadingStateChanged event handler for the webview client view.
        /// Shows the progress layout while loading and hides it when loading is complete
        /// </summary>
        public void OnWebViewClientLoadingStateChanged(SharedWebViewClient.LoadingState loadingState)
        {
            // only for the initial loading attempt!
            if (firstLoading)
            {
                if (loadingState == SharedWebViewClient.LoadingState.Loading)
                {
                    _linearLayoutProgress.Visibility = ViewStates.Visible;
                    StartProgressAnimationTimeoutHandler();
                }
                else if (loadingState == SharedWebViewClient.LoadingState.Finished)
                {
                    _linearLayoutProgress.Visibility = ViewStates.Gone;
                }
            }
        }

        /// <summary>
        /// This is a fallback so the progress layout cannot stay visible forever if Finished never
        /// arrives. After 30000 ms it hides the layout, even when a later load is still running.
        /// </summary>
        private async void StartProgressAnimationTimeoutHandler()
        {
            await Task.Delay(PROGRESS_INDICATOR_TIMEOUT);
            _linearLayoutProgress.Visibility = ViewStates.Gone;
        }
    }
}
