/*
 * Shows one exhibitor's details full screen. OnCreate reads the exhibitor and event from JSON
 * extras and fills in the name, address, booth, website and an HTML description. It also sets a
 * background image, falling back to a theme color. The exhibitor image stays hidden unless its
 * file is found on disk, and tapping the website opens it in SharedWebViewActivity. OnDestroy
 * clears the image bitmap.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Webkit;
using Android.Widget;
using fenlarix.shared;
using fenlarix.shared.BusinessLayer;
using fenlarix.shared.Entities;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Linq;

namespace fenlaRix.droid
{
	[Activity(Theme = "@style/Fenlarix.ThemeDefault", ScreenOrientation = ScreenOrientation.Portrait)]

	public class ExhibitorDetailsActivity : Activity
	{
        /// <summary>
        /// Both are set only in OnCreate from the intent; the image helpers and the website click
        /// read them.
        /// </summary>
        private EventView _eventView;
		private ExhibitorView _exhibitorView;
		private ImageView exhibitorImage;

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
			// Element 0 holds the exhibitor JSON and element 1 the event JSON; a missing or empty
			// extra leaves both fields null.
			string[] val = Intent.GetStringArrayExtra("Exhibitor");

			if (val!= null && val.Any())
			{
				_exhibitorView = JsonConvert.DeserializeObject<ExhibitorView>(val[0]);
                _eventView = JsonConvert.DeserializeObject<EventView>(val[1]);
            }
			SetContentView(Resource.Layout.ExhibitorDetailsLayout);


			// Runs after deserialization because the background path is built from _eventView.
			SetBackgroundImage();
			LinearLayout barlayout = FindViewById<LinearLayout>(Resource.Id.exhbitorBarlayout);
			TextView tvTitle = FindViewById<TextView>(Resource.Id.exhibitorname);
            TextView tvAddress = FindViewById<TextView>(Resource.Id.exhibitoraddress);
            TextView tvStand = FindViewById<TextView>(Resource.Id.exhibitorstand);
			WebView wvDescription = FindViewById<WebView>(Resource.Id.exhibitordescription);
			TextView tvWebsite = FindViewById<TextView>(Resource.Id.exhibitorwebsite);
			exhibitorImage = FindViewById<ImageView>(Resource.Id.exhibitorImage);

			tvTitle.Text = _exhibitorView.Name;
			FontUtil.StyleAsInlineTitleLarge(EventColors.T3AsColor, tvTitle);
			barlayout.SetBackgroundColor(EventColors.C3AsColor);
			tvAddress.SetTextColor(EventColors.T3AsColor);
			tvStand.SetTextColor(EventColors.T3AsColor);
			tvWebsite.SetTextColor(EventColors.T3AsColor);
            tvAddress.Text = _exhibitorView.Address;
            tvAddress.SetTypeface(FontUtil.TypefaceSubTitle(this), Android.Graphics.TypefaceStyle.Normal);
			// The booth text is the configured prefix followed by the stand number.
			tvStand.Text = StringConfig.booth_prefix + _exhibitorView.Stand_Number;
			tvStand.SetTypeface(FontUtil.TypefaceSubTitle(this), Android.Graphics.TypefaceStyle.Normal);
            tvWebsite.Text = _exhibitorView.URL;
            tvWebsite.PaintFlags = Android.Graphics.PaintFlags.UnderlineText;
            tvWebsite.SetTypeface(FontUtil.TypefaceSubTitle(this), Android.Graphics.TypefaceStyle.Normal);
			// Reads _exhibitorView.URL at click time and starts the shared web view with the theme
			// colors, the event's background path and FinishOnNoInternet set to true.
			tvWebsite.Click += delegate
				{
					Intent intent = new Intent(this, typeof(SharedWebViewActivity));
					intent.PutExtra("ForegroundColorString", EventColors.T2);
                    intent.PutExtra("URL", _exhibitorView.URL);
                    intent.PutExtra("ExportURL", _exhibitorView.URL);
					intent.PutExtra("BackgroundImagePath", AndroidStorage.ImagePathBackground(this, _eventView));
					intent.PutExtra("BackgroundColorFallbackString", EventColors.C2);
                    intent.PutExtra ("FinishOnNoInternet", true);
					StartActivity(intent);
					this.OverridePendingTransition(Resource.Animation.slide_in_right, Resource.Animation.fade_out);
                };

			// A null description is passed as an empty string, so the web view is always given
			// content to load.
			WebViewUtil.LoadContentIntoWebView(wvDescription, null == _exhibitorView.Description? "" : _exhibitorView.Description, EventColors.T3HexRgb);

			wvDescription.SetBackgroundColor(Android.Graphics.Color.Transparent);
			// Hidden first, so the layout leaves no gap for the image when SetExhibitorImage finds
			// no file.
			exhibitorImage.Visibility = Android.Views.ViewStates.Gone;
			SetExhibitorImage();

        }

        private void SetExhibitorImage()
        {
			var imgpath = AndroidStorage.ImagePathExhibitor(this, _eventView, _exhibitorView);

			if (File.Exists(imgpath))
			{
				// The file is loaded through ImageUtil with 300 and 200 as dp bounds, and the view
				// is shown only in this branch.
				using (var scaledBitmap = ImageUtil.LoadBitmapScaledDp(this, imgpath, 300, 200))
				{
					exhibitorImage.SetImageBitmap(scaledBitmap);
					exhibitorImage.SetScaleType(ImageView.ScaleType.FitStart);
					exhibitorImage.Visibility = Android.Views.ViewStates.Visible;
				}
			}
        }

        private void SetBackgroundImage()
        {
			var layout = FindViewById<ScrollView>(Resource.Id.exhibitorDetailsLayout);

			using (var backgroundImageDrawable = ImageUtil.LoadBackgroundBitmapDrawable(this, AndroidStorage.ImagePathBackground(this, _eventView)))
			{
				if (backgroundImageDrawable != null)
				{
					layout.Background = backgroundImageDrawable;
				}
				else
				{
					// Without a background drawable, the scroll view gets the C2 theme color
					// instead.
					layout.SetBackgroundColor(EventColors.C2AsColor);
				}
			}
        }

        public override void OnBackPressed()
        {
            base.OnBackPressed();
            // The exit animation slides this screen out to the right.
            OverridePendingTransition(Resource.Animation.slide_in_left, Resource.Animation.slide_out_right);
        }

		protected override void OnDestroy()
		{
			base.OnDestroy();

			if (exhibitorImage != null)
            {
				// Drops the view's bitmap reference and requests a collection of generations 0 and
				// 1 so that its memory can be reclaimed sooner.
				exhibitorImage.SetImageBitmap(null);
				GC.Collect(1);
            }

			Finish();
        }
    }
}
