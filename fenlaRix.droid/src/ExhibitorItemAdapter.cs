/*
 * Lists exhibitors, keeping a full list and a filtered copy that filter and GetFilteredData
 * replace with search results. GetView fills each recycled row through a ViewHolder and decodes
 * the exhibitor's image at a reduced sample size when its file exists. It also gives the website
 * text its own click listener, which opens the URL in SharedWebViewActivity. The static helpers
 * first read only the image bounds, then pick a power-of-two sample size, then decode.
 * ImageDownloader offers similar loading through an AsyncTask and holds its view weakly.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using fenlarix.shared;
using fenlarix.shared.BusinessLayer;
using fenlarix.shared.Entities;
using fenlarix.shared.ui.Models;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using static Android.Widget.TextView;

namespace fenlaRix.droid
{
    public class ExhibitorItemAdapter : BaseAdapter
    {
        private Activity _activity;
        /// <summary>
        /// The source for every search; setData replaces it.
        /// </summary>
        private List<ExhibitorView> _exhibitorViewsAll;
		/// <summary>
		/// Backs Count and GetView; it is replaced by a copy of the full list or by a search
		/// result.
		/// </summary>
		private List<ExhibitorView> _exhibitorsFiltered;
		private EventView _eventView;

        private class ViewHolder : Java.Lang.Object
		{
			public TextView exhibitorName;
			public TextView exhibitorAddress;
			public TextView exhibitorStand;
			public TextView exhibitorWebsite;
			public ImageView exhibitorImage;
        }

		public ExhibitorItemAdapter(Activity activity, List<ExhibitorView> exhibitorViews, EventView eventVieww)
        {
            _activity = activity;
            _exhibitorViewsAll = exhibitorViews;
			_exhibitorsFiltered = new List<ExhibitorView>(_exhibitorViewsAll);
			_eventView = eventVieww;
        }

		public override int Count
		{
			get { return _exhibitorsFiltered.Count; }
		}

		/// <summary>
		/// GetItem returns null and GetItemId returns 0 for every row, so row data is reached
		/// through GetExhibitorView.
		/// </summary>
		public override Java.Lang.Object GetItem(int position)
		{
			return null;
		}

		public override long GetItemId(int position)
		{
			return 0;
		}

		public ExhibitorView GetExhibitorView(int position)
		{
			// Indexes the filtered list, so the position must lie within it or List throws.
			return _exhibitorsFiltered[position];
		}

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			ViewHolder viewHolder = null;
			// A new row is inflated against parent without being attached, and its child views are
			// cached in the Tag.
			if (convertView == null)
			{
				// no convertView reusable? inflate here
				convertView = _activity.LayoutInflater.Inflate(Resource.Layout.ExhibitorItemLayout, parent, false);
				viewHolder = new ViewHolder();
				viewHolder.exhibitorName = convertView.FindViewById<TextView>(Resource.Id.exhibitorname);
                viewHolder.exhibitorAddress = convertView.FindViewById<TextView>(Resource.Id.exhibitoraddress);
				viewHolder.exhibitorStand = convertView.FindViewById<TextView>(Resource.Id.exhibitorstand);
				viewHolder.exhibitorWebsite = convertView.FindViewById<TextView>(Resource.Id.exhibitorwebsite);
				viewHolder.exhibitorImage = convertView.FindViewById<ImageView>(Resource.Id.exhibitorImage);
				convertView.Tag = viewHolder;
			}
			else
			{
				viewHolder = (ViewHolder)convertView.Tag;
			}

			ExhibitorView exhibitorView = GetExhibitorView(position);

			viewHolder.exhibitorName.Text = exhibitorView.Name;
			FontUtil.StyleAsInlineTitleLarge(EventColors.T3AsColor, viewHolder.exhibitorName);

            viewHolder.exhibitorAddress.Text = exhibitorView.Address;
            viewHolder.exhibitorAddress.TextSize = 13;
			viewHolder.exhibitorAddress.SetTypeface(FontUtil.TypefaceSubTitle(_activity), Android.Graphics.TypefaceStyle.Normal);

			viewHolder.exhibitorStand.Text = StringConfig.booth_prefix + exhibitorView.Stand_Number;
			viewHolder.exhibitorStand.TextSize = 13;
			viewHolder.exhibitorStand.SetTypeface(FontUtil.TypefaceSubTitle(_activity), Android.Graphics.TypefaceStyle.Normal);

			viewHolder.exhibitorWebsite.Text = exhibitorView.URL;
			viewHolder.exhibitorWebsite.PaintFlags = Android.Graphics.PaintFlags.UnderlineText;
			viewHolder.exhibitorWebsite.TextSize = 15;
			viewHolder.exhibitorWebsite.SetTypeface(FontUtil.TypefaceSubTitle(_activity), Android.Graphics.TypefaceStyle.Normal);
			// Made non-focusable so the row can still receive list item clicks, while the text
			// keeps its own click listener.
			viewHolder.exhibitorWebsite.Focusable = false;
			viewHolder.exhibitorWebsite.FocusableInTouchMode = false;
			viewHolder.exhibitorWebsite.Clickable = true;
			// A new listener is created on every bind, so a recycled row's link points at the
			// exhibitor it now shows.
			viewHolder.exhibitorWebsite.SetOnClickListener(new TextviewClickListener(_activity, _eventView, exhibitorView));

			string imgpath = AndroidStorage.ImagePathExhibitor(_activity, _eventView, exhibitorView);
			try
			{
				if (File.Exists(imgpath))
				{
					// Two passes: the first reads only the bounds, and the second decodes scaled
					// toward 100 by 80 pixels.
					BitmapFactory.Options mBitmapOptions =  GetBitmapOptionsOfImageAsync(imgpath);
					using (var scaledBitmap = LoadScaledDownBitmapForDisplayAsync(imgpath, mBitmapOptions, 100, 80))
					{
						viewHolder.exhibitorImage.SetImageBitmap(scaledBitmap);
						viewHolder.exhibitorImage.Visibility =  Android.Views.ViewStates.Visible;
                    }
				}
				else {
					// Hidden when there is no file, so a recycled row does not keep the previous
					// exhibitor's image.
					viewHolder.exhibitorImage.Visibility = Android.Views.ViewStates.Gone;
				}
			}
			catch (System.Exception ex)
			{
				// Any failure while reading the image is written to the console, and the row is
				// still colored and returned.
				System.Console.WriteLine (ex.Message);
			}
			convertView.SetBackgroundColor(EventColors.C3AsColor);
			viewHolder.exhibitorName.SetTextColor(EventColors.T3AsColor);
            viewHolder.exhibitorAddress.SetTextColor(EventColors.T3AsColor);
			viewHolder.exhibitorStand.SetTextColor(EventColors.T3AsColor);
			viewHolder.exhibitorWebsite.SetTextColor(EventColors.T3AsColor);
			return convertView;
		}

		public class ImageDownloader : AsyncTask
		{
			/// <summary>
			/// Held weakly so that a pending task does not keep a discarded view alive.
			/// </summary>
			readonly System.WeakReference<ImageView> imageViewReference;
			string imageUrl = "";

			public ImageDownloader(ImageView imageView)
			{
				imageViewReference = new System.WeakReference<ImageView>(imageView);
			}

			protected override Java.Lang.Object DoInBackground(params Java.Lang.Object[] Urls)
			{
				// The first argument is used as a local file path; an empty or missing path yields
				// null.
				imageUrl = Urls[0].ToString();

				if (!String.IsNullOrEmpty(imageUrl) && File.Exists(imageUrl))
				{
					return ScaledBitmap.GetScaledBitmap(imageUrl);
				}
				else
				{
					return null;
				}
			}

			protected override void OnPostExecute(Java.Lang.Object bitmap1)
			{
				var bitmap = (Bitmap)bitmap1;
				// A cancelled task drops its result, and the view is then hidden as if no bitmap
				// had loaded.
				if (IsCancelled)
					bitmap = null;

				// The view is touched only if it has not been collected.
				if (imageViewReference != null && imageViewReference.TryGetTarget(out ImageView imageView) && imageView != null)
				{
					if (bitmap != null)
					{
						imageView.SetImageBitmap(bitmap);
						imageView.SetScaleType(ImageView.ScaleType.FitStart);
						imageView.Visibility = ViewStates.Visible;
					}
					else
					{
						imageView.Visibility = ViewStates.Gone;
					}
				}
			}
		}


		/// <summary>
		/// With InJustDecodeBounds set, DecodeFile fills OutWidth and OutHeight without allocating
		/// pixels; these options are then passed to LoadScaledDownBitmapForDisplayAsync.
		/// </summary>
		public static BitmapFactory.Options GetBitmapOptionsOfImageAsync(String imagePath)
		{
			// First decode with inJustDecodeBounds=true to check dimensions
			BitmapFactory.Options options = new BitmapFactory.Options { InJustDecodeBounds = true };
			BitmapFactory.DecodeFile(imagePath, options);

			return options;
		}

		/// <summary>
		/// Doubles the sample size while both halved sides, divided by it, stay above the request.
		/// Example: height 800 and width 600 with a request of 100 wide by 80 high give halves of
		/// 400 and 300. Size 2 keeps 200 &gt; 80 and 150 &gt; 100, and size 4 gives 100 &gt; 80 but
		/// 75 is not above 100, so 4 is returned and the decode is 200 by 150. An image within both
		/// bounds returns 1.
		/// </summary>
		public static int CalculateInSampleSize(BitmapFactory.Options options, int reqWidth, int reqHeight)
		{
			float height = options.OutHeight;
			float width = options.OutWidth;
			double inSampleSize = 1D;

			if (height > reqHeight || width > reqWidth)
			{
				int halfHeight = (int)(height / 2);
				int halfWidth = (int)(width / 2);

				while ((halfHeight / inSampleSize) > reqHeight
					   && (halfWidth / inSampleSize) > reqWidth)
				{
					inSampleSize *= 2;
				}
			}

			return (int)inSampleSize;
		}

		public static Bitmap LoadScaledDownBitmapForDisplayAsync(String imagePath, BitmapFactory.Options options,
			int reqWidth, int reqHeight)
		{
			options.InSampleSize = CalculateInSampleSize(options, reqWidth, reqHeight);
			// The bounds-only flag must be cleared, or DecodeFile returns no bitmap.
			options.InJustDecodeBounds = false;

			return BitmapFactory.DecodeFile(imagePath, options);
		}

		/// <summary>
		/// Needs a non-null list, because the List copy constructor throws on null; any active
		/// search is dropped and the full list is shown.
		/// </summary>
		public void setData(List<ExhibitorView> exhibitorViews)
		{

			_exhibitorViewsAll = exhibitorViews;
			_exhibitorsFiltered = new List<ExhibitorView>(_exhibitorViewsAll);
			NotifyDataSetChanged();
		}

		public void filter(string search)
		{
			// A null or empty search shows a fresh copy of the full list; any other search shows
			// the result filtered from the full list.
			if (!String.IsNullOrEmpty(search))
			{
				_exhibitorsFiltered = PerformSearchManager.GetFilteredList(search, _exhibitorViewsAll, true);
				NotifyDataSetChanged();
			}
			else {
				_exhibitorsFiltered = new List<ExhibitorView>(_exhibitorViewsAll);
				NotifyDataSetChanged();
			}

		}

		/// <summary>
		/// Makes the same choice as filter but without notifying the list, and returns the
		/// adapter's own filtered list instance.
		/// </summary>
		public List<ExhibitorView> GetFilteredData(string search)
		{
			if (!String.IsNullOrEmpty(search))
			{
				_exhibitorsFiltered = PerformSearchManager.GetFilteredList(search, _exhibitorViewsAll, true);
			}
			else
			{
				_exhibitorsFiltered = new List<ExhibitorView>(_exhibitorViewsAll);
			}

			return _exhibitorsFiltered;
		}

		/// <summary>
		/// Holds one row's exhibitor so that a click opens that exhibitor's URL, passing the same
		/// extras as the details screen.
		/// </summary>
		class TextviewClickListener : Java.Lang.Object, View.IOnClickListener
		{
			private readonly EventView _eventView;
			private readonly ExhibitorView _exhibitorView;
			private readonly Activity _activity;

			public TextviewClickListener(Activity activity, EventView eventvv, ExhibitorView exhibitorView)
			{
				_eventView = eventvv;
				_exhibitorView = exhibitorView;
				_activity = activity;
			}

			public void OnClick(View v)
			{

				Intent intent = new Intent(_activity, typeof(SharedWebViewActivity));
				intent.PutExtra("ForegroundColorString", EventColors.T2);
				intent.PutExtra("URL", _exhibitorView.URL);
				intent.PutExtra("ExportURL", _exhibitorView.URL);
				intent.PutExtra("BackgroundImagePath", AndroidStorage.ImagePathBackground(_activity, _eventView));
				intent.PutExtra("BackgroundColorFallbackString", EventColors.C2);
				intent.PutExtra("FinishOnNoInternet", true);
				_activity.StartActivity(intent);
				_activity.OverridePendingTransition(Resource.Animation.slide_in_right, Resource.Animation.fade_out);
            }
		}
	}
}
