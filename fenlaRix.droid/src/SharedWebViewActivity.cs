using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Orientation = Android.Content.Res.Orientation;
using Android.Content;
using Android.Net;
using Android.Support.V7.App;
using System.Threading.Tasks;
using Android.Graphics.Drawables;
using fenlarix.shared;
using Android.Graphics;
using Android;
using Android.Support.Design.Widget;
using System;

namespace fenlaRix.droid {

    /// <summary>
    /// Class SharedWebViewActivity.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.SensorPortrait, HardwareAccelerated = true, Theme = "@style/Fenlarix.ThemeDefault")]
    public class SharedWebViewActivity : Activity {

        /// <summary>
        /// The intent extra title
        /// </summary>
        public const string INTENT_EXTRA_TITLE = "Title";
        /// <summary>
        /// The intent extra foreground color
        /// </summary>
        public const string INTENT_EXTRA_FOREGROUND_COLOR = "ForegroundColorString";
        /// <summary>
        /// The intent extra background image path
        /// </summary>
        public const string INTENT_EXTRA_BACKGROUND_IMAGE_PATH = "BackgroundImagePath";
        /// <summary>
        /// The intent extra background image asset path
        /// </summary>
        public const string INTENT_EXTRA_BACKGROUND_IMAGE_ASSET_PATH = "BackgroundImageAssetPath";
        /// <summary>
        /// The intent extra background image resource identifier
        /// </summary>
        public const string INTENT_EXTRA_BACKGROUND_IMAGE_RESOURCE_ID = "BackgroundImageResource";
        /// <summary>
        /// The intent extra background color fallback
        /// </summary>
        public const string INTENT_EXTRA_BACKGROUND_COLOR_FALLBACK = "BackgroundColorFallbackString";
        /// <summary>
        /// The intent extra URL
        /// </summary>
        public const string INTENT_EXTRA_URL = "URL";
        /// <summary>
        /// The intent extra export URL
        /// </summary>
        public const string INTENT_EXTRA_EXPORT_URL = "ExportURL";
        /// <summary>
        /// The intent extra allow orientation fullsensor
        /// </summary>
        public const string INTENT_EXTRA_ALLOW_ORIENTATION_FULLSENSOR = "AllowFullSensor";
        /// <summary>
        /// The intent extra finish on no internet
        /// </summary>
        public const string INTENT_EXTRA_FINISH_ON_NO_INTERNET = "FinishOnNoInternet";
        /// <summary>
        /// The no internet retry delay ms
        /// </summary>
        protected const int NO_INTERNET_RETRY_DELAY_MS = 1000;
        /// <summary>
        /// The progress indicator timeout
        /// </summary>
        protected const int PROGRESS_INDICATOR_TIMEOUT = 30000;
        /// <summary>
        /// The file chooser resultcode
        /// </summary>
        public static int FILECHOOSER_RESULTCODE = 1;

        /// <summary>
        /// The result callback value
        /// </summary>
        private System.Action<int, Result, Intent> resultCallbackvalue;
        /// <summary>
        /// The web view client
        /// </summary>
        protected SharedWebViewClient WebViewClient;
        /// <summary>
        /// The finish on no internet
        /// </summary>
        protected bool FinishOnNoInternet;
        /// <summary>
        /// The allow orientation full sensor
        /// </summary>
        protected bool AllowOrientationFullSensor;
        /// <summary>
        /// The title to display
        /// </summary>
        protected string TitleToDisplay;
        /// <summary>
        /// The foreground color
        /// </summary>
        protected string ForegroundColor;
        /// <summary>
        /// The URL to load
        /// </summary>
        protected string UrlToLoad;
        /// <summary>
        /// The export URL
        /// </summary>
        protected string ExportUrl;
        /// <summary>
        /// The background image path
        /// </summary>
        protected string BackgroundImagePath;
        /// <summary>
        /// The background image asset path
        /// </summary>
        protected string BackgroundImageAssetPath;
        /// <summary>
        /// The background image resource identifier
        /// </summary>
        protected int BackgroundImageResourceId;
        /// <summary>
        /// The background color fallback
        /// </summary>
        protected string BackgroundColorFallback;
        /// <summary>
        /// The relative layout root
        /// </summary>
        protected RelativeLayout RelativeLayoutRoot;
        /// <summary>
        /// The web view
        /// </summary>
        protected WebView WebView;
        /// <summary>
        /// The linear layout progress
        /// </summary>
        protected LinearLayout LinearLayoutProgress;
        /// <summary>
        /// The progress bar
        /// </summary>
        protected ProgressBar ProgressBar;
        /// <summary>
        /// The text view title
        /// </summary>
        protected TextView TextViewTitle;
        /// <summary>
        /// The image button export
        /// </summary>
        protected ImageButton ImageButtonExport;
        /// <summary>
        /// The first loading
        /// </summary>
        protected bool FirstLoading = true;

        /// <summary>
        /// Called when [create].
        /// </summary>
        /// <param name="bundle">The bundle.</param>
        protected override void OnCreate(Bundle bundle) {
            base.OnCreate(bundle);
            //Read data in
            TitleToDisplay = Intent.GetStringExtra(INTENT_EXTRA_TITLE);
            ForegroundColor = Intent.GetStringExtra(INTENT_EXTRA_FOREGROUND_COLOR);
            UrlToLoad = Intent.GetStringExtra(INTENT_EXTRA_URL);
            ExportUrl = Intent.GetStringExtra(INTENT_EXTRA_EXPORT_URL);
            BackgroundImagePath = Intent.GetStringExtra(INTENT_EXTRA_BACKGROUND_IMAGE_PATH);
            BackgroundImageAssetPath = Intent.GetStringExtra(INTENT_EXTRA_BACKGROUND_IMAGE_ASSET_PATH);
            // int.MinValue marks "no resource id". SetBackgroundImage tests for exactly this
            // value.
            BackgroundImageResourceId = Intent.GetIntExtra(INTENT_EXTRA_BACKGROUND_IMAGE_RESOURCE_ID, int.MinValue);
            BackgroundColorFallback = Intent.GetStringExtra(INTENT_EXTRA_BACKGROUND_COLOR_FALLBACK);
            AllowOrientationFullSensor = Intent.GetBooleanExtra(INTENT_EXTRA_ALLOW_ORIENTATION_FULLSENSOR, false);
            FinishOnNoInternet = Intent.GetBooleanExtra(INTENT_EXTRA_FINISH_ON_NO_INTERNET, false);

            //Get required device info
            var orientation = Resources.Configuration.Orientation;

            if (AllowOrientationFullSensor)
                RequestedOrientation = Android.Content.PM.ScreenOrientation.FullSensor;

            if (!string.IsNullOrEmpty(UrlToLoad) && !UrlToLoad.StartsWith("http://") && !UrlToLoad.StartsWith("https://") && !UrlToLoad.StartsWith("file:///"))
                UrlToLoad = "http://" + UrlToLoad;

            // Passes the orientation read before FullSensor was requested, so the layout choice
            // follows the state at creation.
            OnCreateSharedWebViewElements(orientation);
        }

        /// <summary>
        /// Called when [create shared web view elements].
        /// </summary>
        /// <param name="currentOrientation">The current orientation.</param>
        protected virtual void OnCreateSharedWebViewElements(Orientation currentOrientation) {
            SetContentView(Resource.Layout.SharedWebView);

            RelativeLayoutRoot = FindViewById<RelativeLayout>(Resource.Id.RelativeLayoutRoot);
            WebView = FindViewById<WebView>(Resource.Id.WebView);
            LinearLayoutProgress = FindViewById<LinearLayout>(Resource.Id.LinearLayoutProgress);
            ProgressBar = FindViewById<ProgressBar>(Resource.Id.ServiceDocumentDetailProgressBar);

            /**
             * Set the background
             */
            SetBackgroundImage(RelativeLayoutRoot);

            // In landscape the title and export views are not looked up, so TextViewTitle and
            // ImageButtonExport stay null there.
            if (currentOrientation != Orientation.Landscape) {
                TextViewTitle = FindViewById<TextView>(Resource.Id.TextViewTitle);
                ImageButtonExport = FindViewById<ImageButton>(Resource.Id.ImageButtonExport);

                if (TitleToDisplay != null) {
                    FontUtil.StyleAsActivityTitle(
                        string.IsNullOrEmpty(ForegroundColor) ? EventColors.CreateColor(AppThemeProperties.CurrentConference.Color.T2) : EventColors.CreateColor(ForegroundColor),
                        TextViewTitle);
                    TextViewTitle.Text = TitleToDisplay;
                } else
                    TextViewTitle.Text = "";

                // Any non-null ExportUrl shows the button, even an empty one.
                if (ExportUrl != null) {
                    ImageButtonExport.SetBackgroundResource(Resource.Drawable.ICON_Export);
                    Color exportIconColor = string.IsNullOrEmpty(ForegroundColor) ? EventColors.CreateColor(AppThemeProperties.CurrentConference.Color.T2) : EventColors.CreateColor(ForegroundColor);
                    ImageButtonExport.Background.SetColorFilter(exportIconColor, PorterDuff.Mode.SrcAtop);
                    ImageButtonExport.Visibility = ViewStates.Visible;
                    ImageButtonExport.Click += (sender, args) => {
                        Android.Net.Uri uri = Android.Net.Uri.Parse(ExportUrl);
                        var intent = new Intent(Intent.ActionView, uri);
                        // Starts the viewer only when some activity can handle the URI. Without
                        // this check StartActivity would throw ActivityNotFoundException.
                        if (intent.ResolveActivity(PackageManager) != null)
                            StartActivity(intent);
                    };
                } else {
                    //Fix alignment
                    int padding = MeasureUtil.ConvertDpToPx(this, 10);
                    // Without the export button, 10dp padding on both sides keeps the title
                    // aligned.
                    TextViewTitle.SetPadding(padding, 0, padding, 0);
                }

                //Hide title bar if necessary
                if (TitleToDisplay == null && ExportUrl == null)
                    TextViewTitle.Visibility = ViewStates.Gone;
            }

            // The client reports loading states to drive the progress panel. It also hands back
            // each new URL so UrlToLoad follows navigation.
            WebViewClient = new SharedWebViewClient(OnWebViewClientLoadingStateChanged, OnWebViewLoadNewUrl);
            WebView.SetWebViewClient(WebViewClient);
            WebView.SetWebChromeClient(new SharedWebChromeClient(this));
            WebView.Settings.JavaScriptEnabled = true;
            WebView.Settings.LoadWithOverviewMode = true;
            WebView.Settings.UseWideViewPort = true;
            WebView.Settings.SetSupportZoom(true);
            WebView.Settings.BuiltInZoomControls = true;
            WebView.Settings.AllowFileAccess = true;
            WebView.Settings.AllowContentAccess = true;
            WebView.Settings.DefaultFontSize = (int)FontUtil.FontSizeSubTitlePx(this);
            // MixedContentMode exists only from API 21, so it is set only on those devices.
            if ((int)Android.OS.Build.VERSION.SdkInt >= 21) {
                WebView.Settings.MixedContentMode = MixedContentHandling.CompatibilityMode;
            }

            // The first load checks connectivity immediately.
            ActivelyLoadUrlInWebView(true);
        }

        /// <summary>
        /// Actively loads the URL in web view.
        /// </summary>
        /// <param name="noDelay">if set to <c>true</c> [no delay].</param>
        protected async void ActivelyLoadUrlInWebView(bool noDelay = false) {
            // The page load starts before the connectivity check. The check only decides whether
            // to show the retry dialog.
            WebView.LoadUrl(UrlToLoad);
            WebView.SetBackgroundColor(Color.Transparent);
            // This method is async void, so callers cannot await it or catch its exceptions.
            await CheckInternetConnection(noDelay);
        }

        /// <summary>
        /// Checks the internet connection asynchronous.
        /// </summary>
        /// <param name="noDelay">if set to <c>true</c> [no delay].</param>
        protected async void CheckInternetConnectionAsync(bool noDelay = false) {
            await CheckInternetConnection(noDelay);
        }

        /// <summary>
        /// Checks the internet connection.
        /// </summary>
        /// <param name="noDelay">if set to <c>true</c> [no delay].</param>
        /// <returns>Task.</returns>
        protected async Task CheckInternetConnection(bool noDelay = false) {
            // Retries wait NO_INTERNET_RETRY_DELAY_MS (1000 ms) before checking again.
            if (!noDelay)
                await Task.Delay(NO_INTERNET_RETRY_DELAY_MS);

            // Local files need no connection, so the check is skipped for them.
            if (UrlToLoad.StartsWith("file:///"))
                return;

            var reachabilityUtility = await ReachabilityUtility.BuildReachabilityUtility();

            // Without FinishOnNoInternet, a missing connection shows nothing. Retry reloads and
            // checks again after the delay. Cancel or dismissing the dialog leaves the activity.
            if (FinishOnNoInternet && !reachabilityUtility.CheckInternet()) {
                var alert = new Android.App.AlertDialog.Builder(this, Resource.Style.myDialogTheme)
                    .SetTitle(StringConfig.alert_question_title_warning)
                    .SetMessage(StringConfig.alert_message_check_internet)
                    .SetPositiveButton(StringConfig.alert_button_caption_retry, (sender, args) => {
                        ActivelyLoadUrlInWebView();
                    })
                    .SetNegativeButton(StringConfig.alert_button_caption_cancel, (sender, args) => {
                        OnBackPressed();
                    })
                    .Create();

                alert.CancelEvent += (sender, args) => OnBackPressed();
                alert.Show();
            }
        }

        /// <summary>
        /// Called when web view load new URL.
        /// </summary>
        /// <param name="urlToLoad">The URL to load.</param>
        /// <returns>System.String.</returns>
        public string OnWebViewLoadNewUrl(string urlToLoad) {
            // Storing the new URL makes a later retry reload the page the user navigated to, not
            // the initial one. The URL is returned unchanged.
            UrlToLoad = urlToLoad;
            CheckInternetConnectionAsync(true);
            return urlToLoad;
        }

        /// <summary>
        /// Called when [web view client loading state changed].
        /// </summary>
        /// <param name="loadingState">State of the loading.</param>
        public void OnWebViewClientLoadingStateChanged(SharedWebViewClient.LoadingState loadingState) {
            // Loading callbacks can arrive when no progress panel is present. In that case they
            // are ignored.
            if (LinearLayoutProgress == null) return;

            // Instant loading indicator for initial content loading
            if (FirstLoading && loadingState == SharedWebViewClient.LoadingState.Loading) {
                LinearLayoutProgress.Visibility = ViewStates.Visible;
                // Each Loading state starts another timer, which hides the panel even if Finished
                // never arrives.
                StartProgressAnimationTimeoutHandler();
            } else if (FirstLoading && loadingState == SharedWebViewClient.LoadingState.Finished) {
                LinearLayoutProgress.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Starts the progress animation timeout handler.
        /// </summary>
        protected async void StartProgressAnimationTimeoutHandler() {
            // Hides the panel after PROGRESS_INDICATOR_TIMEOUT (30000 ms) whatever the loading
            // state is by then.
            await Task.Delay(PROGRESS_INDICATOR_TIMEOUT);
            LinearLayoutProgress.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Sets the background image.
        /// </summary>
        /// <param name="backgroundView">The background view.</param>
        protected void SetBackgroundImage(View backgroundView) {
            // Sources are tried in order: file path, then asset path, then resource id. Only the
            // first one supplied is attempted. If it yields null, the fallback color is used, not
            // the next source.
            bool backgroundSet = false;

            if (!string.IsNullOrEmpty(BackgroundImagePath)) {
                using (var image = ImageUtil.LoadBackgroundBitmapDrawable(this, BackgroundImagePath)) {
                    if (image != null) {
                        backgroundView.Background = image;
                        backgroundSet = true;
                    }
                }
            } else if (!string.IsNullOrEmpty(BackgroundImageAssetPath)) {
                using (var image = ImageUtil.LoadAssetBackgroundBitmapDrawable(this, Assets, BackgroundImageAssetPath)) {
                    if (image != null) {
                        backgroundView.Background = image;
                        backgroundSet = true;
                    }
                }
            } else if (BackgroundImageResourceId != int.MinValue) {
                using (var image = ImageUtil.LoadBackgroundBitmapDrawable(this, Resources, BackgroundImageResourceId)) {
                    if (image != null) {
                        backgroundView.Background = image;
                        backgroundSet = true;
                    }
                }
            }

            // An empty fallback extra uses the theme's C2 color.
            if (!backgroundSet) {
                var defaultBackgroundColor = string.IsNullOrEmpty(BackgroundColorFallback) ? EventColors.CreateColor(AppThemeProperties.CurrentConference.Color.C2) : EventColors.CreateColor(BackgroundColorFallback);
                backgroundView.SetBackgroundColor(defaultBackgroundColor);
            }
        }

        /// <summary>
        /// Called when [stop].
        /// </summary>
        protected override void OnStop() {
            // PauseTimers pauses JavaScript timers for all WebViews in the process, not just this
            // one. OnStart resumes them.
            if (WebView != null) {
                WebView.OnPause();
                WebView.PauseTimers();
            }

            base.OnStop();
        }

        /// <summary>
        /// Called when [start].
        /// </summary>
        protected override void OnStart() {
            // Mirrors OnStop, so the page and its timers run again when the activity becomes
            // visible.
            if (WebView != null) {
                WebView.OnResume();
                WebView.ResumeTimers();
            }

            base.OnStart();
        }

        /// <summary>
        /// Called when [back pressed].
        /// </summary>
        public override void OnBackPressed() {
            base.OnBackPressed();
            OverridePendingTransition(Resource.Animation.slide_in_left, Resource.Animation.slide_out_right);
        }

        /// <summary>
        /// Starts the activity.
        /// </summary>
        /// <param name="intent">The intent.</param>
        /// <param name="requestCode">The request code.</param>
        /// <param name="resultCallback">The result callback.</param>
        public void StartActivity(Intent intent, int requestCode, System.Action<int, Result, Intent> resultCallback) {
            // Only one callback is held, so a second call before a result arrives replaces the
            // first.
            this.resultCallbackvalue = resultCallback;
            this.StartActivityForResult(intent, requestCode);
        }

        /// <summary>
        /// Called when [activity result].
        /// </summary>
        /// <param name="requestCode">The request code.</param>
        /// <param name="resultCode">The result code.</param>
        /// <param name="data">The data.</param>
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data) {
            base.OnActivityResult(requestCode, resultCode, data);
            // The callback runs for any request code, then is cleared so it fires at most once per
            // StartActivity call.
            if (resultCallbackvalue != null) {
                resultCallbackvalue(requestCode, resultCode, data);
                this.resultCallbackvalue = null;
            }
        }
    }
}
