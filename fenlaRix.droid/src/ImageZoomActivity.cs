/*
 * Shows one image file full screen in a WebView so the user can pinch and zoom it. The file path
 * arrives as a string intent extra under INTENT_EXTRA_IMAGE_PATH. A null, empty or absent path
 * only logs an error and leaves the view empty.
 */
using System;
using System.IO;
using Android.App;
using Android.OS;
using Android.Webkit;
using fenlarix.shared;

namespace fenlaRix.droid
{
	[Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.FullSensor, Theme = "@style/Fenlarix.ThemeFullscreen")]
	public class ImageZoomActivity : Activity
	{
	    public const string INTENT_EXTRA_IMAGE_PATH = "ImagePath";
	    
		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

            var imagePath = Intent.GetStringExtra(INTENT_EXTRA_IMAGE_PATH);

			SetContentView(Resource.Layout.ActivityImageZoom);

			WebView webView = FindViewById<WebView>(Resource.Id.WebViewImageZoom);
		    if (!String.IsNullOrEmpty(imagePath) && File.Exists(imagePath))
		    {
		        // Wide viewport plus overview mode start the page zoomed out, so the whole image
		        // fits the screen width before the user zooms.
		        webView.Settings.UseWideViewPort = true;
		        webView.Settings.LoadWithOverviewMode = true;        
		        webView.Settings.SetSupportZoom(true);
		        webView.Settings.BuiltInZoomControls = true;
		        webView.LoadUrl("file:///" + imagePath);
		    }
		    else
            {
                LogUtil.Error(this, "Image to show in zoom window is not set or not existing in file system.");
		    }
		
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
			System.GC.Collect(1);
		    Finish();
		}

		public override void OnBackPressed()
		{
			// The default back handling finishes the activity, and the override then applies the
			// app's forward transition animations to that exit.
			base.OnBackPressed();
            OverridePendingTransition(Resource.Animation.CurrentActivityForwardIn, Resource.Animation.CurrentActivityForwardOut);
		}
	}

}
