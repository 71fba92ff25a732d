/*
 * Shows one news item. OnCreate rebuilds the event and news view models from JSON intent extras
 * and falls back to empty objects when either is missing. It then sets the title, renders the news
 * text in a WebView and shows the news image only if its file exists. Tapping the image opens
 * ImageZoomActivity with the same image path.
 */
using Android.App;
using Android.Content.PM;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Webkit;
using Android.Widget;
using fenlarix.shared.Entities;
using System;

namespace fenlaRix.droid
{
	[Activity(ScreenOrientation = ScreenOrientation.SensorPortrait,
		Theme = "@style/Fenlarix.ThemeDefault")]
	public class NewsDetailsActivity : Activity
	{
		EventView _eventView;
		NewsView _newsView;

		RelativeLayout _itemContainerLayout;
		TextView _title;

		ImageView _imageViewNewsImage;
		ImageButton _imageButtonCross;

		/// <summary>
		/// These are the size limits passed to ImageUtil.LoadBitmapScaledDp when loading the news
		/// image.
		/// </summary>
		const int _MaxWidth = 300;
		const int _MaxHeight = 200;

		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);

			// Get view model from intent
			var eventViewJson = Intent.GetStringExtra("EventViewJSON");
			// A missing or empty extra gives null without calling the deserializer. A null result
			// is then replaced by an empty EventView, so the rest of the activity works with a
			// non-null object.
			_eventView = !string.IsNullOrEmpty (eventViewJson) ? Newtonsoft.Json.JsonConvert.DeserializeObject<EventView>(eventViewJson) : null;
			if (_eventView == null) {
				LogUtil.Error (this, "JSON data for event view not readable in intent!");
				_eventView = new EventView ();
			}

			var newsViewJson = Intent.GetStringExtra("NewsViewJSON");
			_newsView = !string.IsNullOrEmpty (newsViewJson) ? Newtonsoft.Json.JsonConvert.DeserializeObject<NewsView>(newsViewJson) : null;
			if (_newsView == null) {
				LogUtil.Error (this, "JSON data for news view not readable in intent!");
				_newsView = new NewsView ();
			}

			SetContentView (Resource.Layout.ActivityNewsDetails);

			SetBackgroundImage ();

			_itemContainerLayout = FindViewById<RelativeLayout> (Resource.Id.RelativeLayoutItemContainer);
			_itemContainerLayout.SetBackgroundColor (EventColors.C3AsColor);


			_title = FindViewById<TextView> (Resource.Id.textViewTitle);
			_title.Text = _newsView.Headline;
			FontUtil.StyleAsActivityTitle (EventColors.T3AsColor, _title);

			WebView _contentWebView = FindViewById<WebView> (Resource.Id.contentWebView);

			// A null or empty text hides the WebView entirely instead of rendering blank content.
			if (!string.IsNullOrEmpty (_newsView.Text)) {
				
				WebViewUtil.LoadContentIntoWebView (_contentWebView, _newsView.Text, EventColors.T3HexRgb);

				_contentWebView.SetBackgroundColor (Android.Graphics.Color.Transparent);
			} else {
				_contentWebView.Visibility = Android.Views.ViewStates.Gone;
			}


			_imageViewNewsImage = FindViewById<ImageView>(Resource.Id.imageViewLocationImage);
			// The image starts hidden; SetNewsImage makes it visible only when the image file
			// exists, so items without an image take no layout space.
			_imageViewNewsImage.Visibility = Android.Views.ViewStates.Gone;

			SetNewsImage ();

			_imageViewNewsImage.Click += delegate(object sender, EventArgs ev) {

				var intent = new Android.Content.Intent (this, typeof(ImageZoomActivity));
				intent.PutExtra ("ImagePath", AndroidStorage.ImagePathNews(this, _eventView, _newsView));
				StartActivity (intent);

				OverridePendingTransition(Resource.Animation.anim_right_in,  Resource.Animation.anim_left_out);
			};
		}

		void SetNewsImage()
		{
			var filepath = AndroidStorage.ImagePathNews (this, _eventView, _newsView);
			// The path is built from the event and news views; when no file is there, the
			// ImageView stays gone.
			if (System.IO.File.Exists (filepath)) {
				using (var bitmap = ImageUtil.LoadBitmapScaledDp (this, filepath, NewsDetailsActivity._MaxWidth, NewsDetailsActivity._MaxHeight)) {
					_imageViewNewsImage.SetImageBitmap (bitmap);
					_imageViewNewsImage.Visibility = Android.Views.ViewStates.Visible;
				}
			}
		}

		void SetBackgroundImage()
		{
			var mainView = FindViewById<ScrollView>(Resource.Id.scrollViewRoot);

			using (var bitmap = ImageUtil.LoadBackgroundBitmapDrawable(this, AndroidStorage.ImagePathBackground(this, _eventView))) {
				if (bitmap != null) {
					mainView.Background = bitmap;
				} else {
					mainView.SetBackgroundColor (EventColors.C2AsColor);
				}
			}
		}

		protected override void OnDestroy ()
		{
			base.OnDestroy ();
			// Detaches the displayed bitmap so the view no longer references it once the activity
			// is destroyed.
			if (_imageViewNewsImage != null) {
				_imageViewNewsImage.SetImageBitmap (null);
				GC.Collect(1);
			}
			this.Finish ();
		}

		public override void OnBackPressed ()
		{
			// The reverse slide mirrors the animation used when this screen was opened.
			base.OnBackPressed ();
			OverridePendingTransition (Resource.Animation.anim_left_in, Resource.Animation.anim_right_out);
		}
	}
}
