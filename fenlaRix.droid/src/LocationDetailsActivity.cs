/*
 * Shows one event location: its name as the title, an optional HTML description, an optional photo
 * that opens a zoom screen, and the event's background. OnCreate deserializes the location and the
 * event from a string array extra into fields, then builds the layout. SetBackgroundImage and
 * SetLocationImage both read those fields, so deserialization has to come first. The same event
 * and location give the image path both when loading the photo and when the photo is tapped.
 * OnDestroy drops the photo bitmap, and back navigation plays a reverse slide.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Webkit;
using Android.Widget;
using Android.Graphics;
using fenlarix.shared.BusinessLayer;
using fenlarix.shared;
using fenlarix.shared.Entities;

namespace fenlaRix.droid
{
	[Activity(ScreenOrientation = ScreenOrientation.SensorPortrait,Theme = "@style/Fenlarix.ThemeDefault")]
	public class LocationDetailsActivity : Activity
	{
        private EventView _eventView;
        private AppLocationView _location;
        private ImageView _imageViewLocationImage;

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

            // Index 0 must hold the location JSON and index 1 the event JSON; a missing extra or
            // an array with fewer than two entries makes the indexing below throw.
            var jdataSeveralObjs = Intent.GetStringArrayExtra("Location");
            _location = Newtonsoft.Json.JsonConvert.DeserializeObject<AppLocationView>(jdataSeveralObjs[0]);
            _eventView = Newtonsoft.Json.JsonConvert.DeserializeObject<EventView>(jdataSeveralObjs[1]);

			SetContentView(Resource.Layout.LocationDetailsActivity_Layout);

            // Runs after SetContentView because it looks up the scroll view, and after
            // deserialization because it needs _eventView.
            SetBackgroundImage();

			FindViewById<RelativeLayout>(Resource.Id.linearLayoutBackLocationDetails).SetBackgroundColor(EventColors.C3AsColor);

            TextView toolbarTitle = FindViewById<TextView>(Resource.Id.textViewLocationDetailsTitle);
            toolbarTitle.Text = _location.Name;
			FontUtil.StyleAsActivityTitle(EventColors.T3AsColor, toolbarTitle);

			WebView locationDescriptionWebView = FindViewById<WebView>(Resource.Id.webViewLocationDetailsDescription);
            // A null or empty description hides the web view instead of rendering an empty page.
            if (!String.IsNullOrEmpty(_location.Description))
            {
                WebViewUtil.LoadContentIntoWebView(locationDescriptionWebView, _location.Description, EventColors.T3HexRgb);
                // Transparent so the scroll view's background image or colour shows through the
                // text.
                locationDescriptionWebView.SetBackgroundColor(Android.Graphics.Color.Transparent);
            }
            else
            {
                locationDescriptionWebView.Visibility = Android.Views.ViewStates.Gone;
            }

            _imageViewLocationImage = FindViewById<ImageView>(Resource.Id.imageViewLocationDetailsLocationImage);
            // Hidden by default; SetLocationImage makes it visible only when the image file exists
            // on disk.
            _imageViewLocationImage.Visibility = Android.Views.ViewStates.Gone;
            SetLocationImage();
            // Attached even when the image stays hidden, but a view that is Gone receives no taps,
            // so the zoom screen only opens when a photo was shown.
            _imageViewLocationImage.Click += delegate(object sender, EventArgs ev){
                Intent i = new Intent(this, typeof(ImageZoomActivity));
                i.PutExtra("ImagePath", AndroidStorage.ImagePathLocation(this, _eventView, _location));
                StartActivity(i);
                OverridePendingTransition(Resource.Animation.slide_in_right, Resource.Animation.slide_out_left);
            };
		}

        /// <summary>
        /// Leaves the image view hidden when no file exists at the computed path; otherwise it
        /// loads the bitmap with 300 and 200 as the requested size.
        /// </summary>
        private void SetLocationImage()
        {
            string imagePath = AndroidStorage.ImagePathLocation(this, _eventView, _location);
            if (System.IO.File.Exists(imagePath))
            {
                using (Bitmap bm = ImageUtil.LoadBitmapScaledDp(this, imagePath, 300, 200))
                {
                    _imageViewLocationImage.SetImageBitmap(bm);
                    _imageViewLocationImage.Visibility = Android.Views.ViewStates.Visible; 
                }
            }
        }

        /// <summary>
        /// Uses the event's background image file when the loader returns a drawable, and falls
        /// back to the event colour C2 when it returns null.
        /// </summary>
        private void SetBackgroundImage()
        {
            ScrollView scrollViewLocationDetails = FindViewById<ScrollView>(Resource.Id.scrollViewLocationDetails);

            using(var bg = ImageUtil.LoadBackgroundBitmapDrawable(this, AndroidStorage.ImagePathBackground(this, _eventView)))
            {
                if (bg != null)
                {
                    scrollViewLocationDetails.Background = bg;
                }
                else
                {
                    scrollViewLocationDetails.SetBackgroundColor(EventColors.C2AsColor);
                }
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // Clearing the bitmap drops the view's reference to it before generations 0 and 1 are
            // collected.
            if (_imageViewLocationImage != null)
            {
                _imageViewLocationImage.SetImageBitmap(null);
                GC.Collect(1);
            }
            Finish();
        }

        public override void OnBackPressed()
        {
            base.OnBackPressed();
            // Mirrors the slide_in_right/slide_out_left pair used when opening the zoom screen.
            OverridePendingTransition(Resource.Animation.slide_in_left, Resource.Animation.slide_out_right);
        }
	}
}
