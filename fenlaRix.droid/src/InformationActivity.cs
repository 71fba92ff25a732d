/*
 * Shows an informational HTML page for one event, which arrives as JSON in the "Event" intent
 * extra. OnCreate deserializes the event, binds the layout views, applies the event's colours and
 * background, and configures the WebView. It then starts an asynchronous load through
 * InformationManager over a new SQLite connection. OnDataReady renders the result, either the
 * description HTML or a fixed "No data found" page. Links tapped in that page load in the same
 * WebView through InformationWebViewClient.
 */
using System;

using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using fenlarix.shared;
using fenlarix.shared.BusinessLayer;
using fenlarix.shared.Entities;

using Android.Content.PM;
using Android.Webkit;
using Android.Graphics.Drawables;
using Android.Content;
using Android.Graphics;
using System.Web;
using System.Linq;
using Newtonsoft.Json;

namespace fenlaRix.droid
{
    // With the MonoActivityAttribute:
    //      Sets the Screen Orientation...let us only support Potrait mode for now. 
    //      Sets the activity's theme. 
    [Activity(ScreenOrientation = ScreenOrientation.SensorPortrait, Theme = "@style/Fenlarix.ThemeDefault")]
    public class InformationActivity : Activity
    {
        private EventView _eventView;
        private InformationManager _informationManager;

        // Object of information download by user
        private InformationView _informationView;

        // XML Markup Elements we use in code
        LinearLayout _rootLayout;
        TextView _activityTitle;
        LinearLayout _webViewLayout;
        WebView _webView;

        // Android Activity Lifecycle

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // get the event view object of the event user clicked previouslyon listview
            var eventViewString = Intent.GetStringExtra("Event");
            // The event is deserialized first because the background image path, the title text
            // and the later information lookup all read from _eventView.
            _eventView = JsonConvert.DeserializeObject<EventView>(eventViewString);

            // The layout has to be set before the FindViewById calls below, or they find nothing.
            SetContentView(Resource.Layout.activity_information);

            // Get View Elements
            _rootLayout = FindViewById<LinearLayout>(Resource.Id.MainLayout);
            _activityTitle = FindViewById<TextView>(Resource.Id.activityTitle);
            _webViewLayout = FindViewById<LinearLayout>(Resource.Id.webViewLayout);
            _webView = FindViewById<WebView>(Resource.Id.webView_Information);

            SetBackgroundImage();

            _activityTitle.Text = _eventView.Module_Information_Title;
            FontUtil.StyleAsActivityTitle(EventColors.T2AsColor, _activityTitle);

            _webViewLayout.SetBackgroundColor(EventColors.C3AsColor);

            // API level 19 and later render the WebView on a hardware layer; older levels use a
            // software layer.
            if ((int)Android.OS.Build.VERSION.SdkInt >= 19)
            {
                _webView.SetLayerType(LayerType.Hardware, null);
            }
            else
            {
                _webView.SetLayerType(LayerType.Software, null);
            }
            // NoCache makes the WebView load from the network each time rather than reuse cached
            // copies.
            _webView.Settings.CacheMode = CacheModes.NoCache;


            // Start information downloading and load it into webview
            StartDownloadingInformation();
        }

        private void SetBackgroundImage()
        {
            using (BitmapDrawable backgroundImage = ImageUtil.LoadBackgroundBitmapDrawable(this, AndroidStorage.ImagePathBackground(this, _eventView)))
            {
                // When the background drawable cannot be loaded and the loader returns null, the
                // root layout gets the C2 event colour instead.
                if (backgroundImage != null)
                {
                    // Set Background Image
                    _rootLayout.Background = backgroundImage;
                }
                else
                {
                    _rootLayout.SetBackgroundColor(EventColors.C2AsColor);
                }
            }
        }

        // download information object from API/ get from shared file
        private async void StartDownloadingInformation()
        {
            // The method is async void, so any exception is caught here and only written to the
            // console; in that case OnDataReady is never called and the WebView stays blank.
            try
            {
                var conn = SQLiteConnectionDB.CreateInstance();
                _informationManager = new InformationManager(conn.conn);

                OnDataReady(await _informationManager.GetSingleInformation(_eventView, false));

            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }


        // perform exit animation
        public override void OnBackPressed()
        {
            base.OnBackPressed();
            // The override comes after base.OnBackPressed, which finishes the activity, so the
            // slide animations replace the default exit transition.
            OverridePendingTransition(Resource.Animation.abc_slide_open_bottom, Resource.Animation.abc_slide_close_top);
        }


        // load the html string into webview
        public bool OnDataReady(InformationView information)
        {
            // A null result shows a fixed "No data found" page instead of an empty view; a present
            // result with null DescriptionHTML loads an empty string.
            if (information != null)
            {
                _informationView = information;

                // The WebView is touched only inside RunOnUiThread, since WebView methods must run
                // on the UI thread.
                RunOnUiThread(() =>
                {
                    _webView.SetWebViewClient(new InformationWebViewClient());
                    WebViewUtil.LoadContentIntoWebView(_webView, _informationView.DescriptionHTML ?? "");
                    _webView.SetBackgroundColor(Color.Transparent);

                });
            }
            else
            {
                RunOnUiThread(() =>
                {
                    _webView.SetWebViewClient(new InformationWebViewClient());
                    string informationHtml = "<html><head></head><body>No data found</body></html>";
                    WebViewUtil.LoadHtmlIntoWebView(_webView, informationHtml);
                    _webView.SetBackgroundColor(Color.Transparent);


                });
            }

            // Returns true in both branches, so the result carries no success information.
            return true;
        }

        public class InformationWebViewClient : WebViewClient
        {
            public override bool ShouldOverrideUrlLoading(WebView view, string url)
            {
                // Loading the URL into the same view and returning true keeps tapped links inside
                // this WebView instead of passing them to another app.
                view.LoadUrl(url);

                return true;
            }
        }
    }
}
