/*
 * Binds a list of sponsors to list rows that show the name, address, website link and a logo read
 * from local storage. The adapter keeps the full list and a filtered copy. Count and GetView read
 * only the filtered copy, which setData, filter and GetFilteredData replace. Rows are disabled, so
 * the only tap target is the website text, whose listener opens the sponsor URL in
 * SharedWebViewActivity. Logos are decoded in two passes: GetBitmapOptionsOfImageAsync reads only
 * the dimensions, CalculateInSampleSize picks a power-of-two reduction from them, and
 * LoadScaledDownBitmapForDisplayAsync decodes the pixels at that reduction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using fenlarix.shared;
using System.IO;
using fenlarix.shared.Entities;
using Android.Graphics;
using Android.Content;

namespace fenlaRix.droid
{
    public class SponsorItemAdapter : BaseAdapter
    {
        // Class Static Result View Holder
        class ViewHolder : Java.Lang.Object
        {
            /// <summary>
            /// Holds the row's child views and is stored in the row's Tag, so a recycled row skips
            /// the FindViewById lookups.
            /// </summary>
            public TextView SponsorName;
            public TextView SponsorsAddressText;
            public TextView sponsorWebsiteText;
            public ImageView SponsorImageView;
        }

        // Private instance members
        Activity _activity;
        EventView _eventView;
        /// <summary>
        /// _sponsorViewsAll is the caller's list as passed in. _sponsorViewsFiltered is built as a
        /// separate list here and in setData, so narrowing it does not change the caller's list.
        /// </summary>
        List<SponsorView> _sponsorViewsAll;
        List<SponsorView> _sponsorViewsFiltered;

        // Constructor
        public SponsorItemAdapter(Activity activity, List<SponsorView> sponsorViews, EventView eventView)
        {
            _activity = activity;
            _sponsorViewsAll = sponsorViews;
            _sponsorViewsFiltered = new List<SponsorView>(_sponsorViewsAll);
            _eventView = eventView;
        }


        // Items Count
        public override int Count
        {
            // Counts the filtered list, so the list view shows only sponsors that passed the last
            // filter.
            get { return _sponsorViewsFiltered.Count; }
        }

        // Item (View) from List (i.e. Presenter View Instance) from ListView View
        public override Java.Lang.Object GetItem(int position)
        {
            // Android Java Object Return Value
            return null;
        }

        // Item Id (View Id) from List from ListView View
        public override long GetItemId(int position)
        {
            return 0;
        }

        // Item (View) from ListView View
        public SponsorView GetSponsorItem(int position)
        {
            // Reads from the filtered list, so position must lie between 0 and Count - 1 of that
            // list. GetItem and GetItemId return null and 0 for every position, so callers fetch
            // sponsors through this method.
            return _sponsorViewsFiltered[position];
        }

        public override bool AreAllItemsEnabled()
        {
            // Every row reports itself disabled, so the list view ignores row taps and selection;
            // the website text's own click listener is the tap target.
            return false;
        }

        public override bool IsEnabled(int position)
        {
            return false;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            ViewHolder holder = null;

            // Get View Holder
            if (convertView == null)
            {
                // Inflate Row Result View
                convertView = _activity.LayoutInflater.Inflate(Resource.Layout.row_sponsor, parent, false);

                // Define View Holder
                holder = new ViewHolder();
                holder.SponsorName = convertView.FindViewById<TextView>(Resource.Id.textViewSponsorNameOnly);
                holder.SponsorsAddressText = convertView.FindViewById<TextView>(Resource.Id.textViewSponsorAddress);
                holder.sponsorWebsiteText = convertView.FindViewById<TextView>(Resource.Id.textViewSponsorWebsite);
                holder.SponsorImageView = convertView.FindViewById<ImageView>(Resource.Id.imageViewSponsorLogo);

                // Set View Holder
                convertView.Tag = holder;
            }
            else
            {
                // Get Result View Holder
                holder = (ViewHolder)convertView.Tag;
            }

            // Get Sponsor View
            SponsorView sponsorView = GetSponsorItem(position);


            if (sponsorView != null)
            {
                // Each text field is set to Gone when empty, so the row collapses instead of
                // leaving a blank gap. A recycled row keeps its old state, so both branches set
                // Visibility explicitly.
                if (!string.IsNullOrEmpty(sponsorView.Name))
                {
                    holder.SponsorName.Text = sponsorView.Name;
                    holder.SponsorName.TextSize = 15f;
                    holder.SponsorName.SetTypeface(FontUtil.TypefaceTitle(_activity), TypefaceStyle.Bold);
                    holder.SponsorName.Visibility = ViewStates.Visible;
                }
                else
                {
                    holder.SponsorName.Visibility = ViewStates.Gone;
                }

                if (!string.IsNullOrEmpty(sponsorView.Address))
                {
                    holder.SponsorsAddressText.Text = sponsorView.Address;
                    holder.SponsorsAddressText.TextSize = 13f;
                    holder.SponsorsAddressText.SetTypeface(FontUtil.TypefaceSubTitle(_activity), TypefaceStyle.Normal);
                    holder.SponsorsAddressText.Visibility = ViewStates.Visible;
                }
                else
                {
                    holder.SponsorsAddressText.Visibility = ViewStates.Gone;
                }

                if (!string.IsNullOrEmpty(sponsorView.URL))
                {
                    holder.sponsorWebsiteText.Text = sponsorView.URL;
                    holder.sponsorWebsiteText.TextSize = 15f;
                    holder.sponsorWebsiteText.PaintFlags = PaintFlags.UnderlineText;
                    holder.sponsorWebsiteText.SetTypeface(FontUtil.TypefaceSubTitle(_activity), TypefaceStyle.Normal);

                    holder.sponsorWebsiteText.Visibility = ViewStates.Visible;
                }
                else
                {
                    holder.sponsorWebsiteText.Visibility = ViewStates.Gone;
                }

                // The website text is made unfocusable but clickable so its own listener receives
                // the tap while the row is disabled. The listener is rebuilt on each bind, so a
                // recycled row opens the sponsor now bound to it.
                holder.sponsorWebsiteText.Focusable = false;
                holder.sponsorWebsiteText.FocusableInTouchMode = false;
                holder.sponsorWebsiteText.Clickable = true;
                holder.sponsorWebsiteText.SetOnClickListener(new TextviewClickListener(_activity, _eventView, sponsorView));

                // A logo is shown only when a file exists at this event's and sponsor's storage
                // path; otherwise the image view is hidden. A decoding exception is written to the
                // console and leaves the image view as it was.
                var imagePath = AndroidStorage.ImagePathSponsor(_activity, _eventView, sponsorView);
                try
                {
                    if (File.Exists(imagePath))
                    {
                        var options = GetBitmapOptionsOfImageAsync(imagePath);

                        // Requests at most a 100 by 80 target; CalculateInSampleSize shows how the
                        // reduction follows from the file's dimensions.
                        using (var downloadBitmap = LoadScaledDownBitmapForDisplayAsync(imagePath, options, 100, 80))
                        {
                            holder.SponsorImageView.SetImageBitmap(downloadBitmap);
                            holder.SponsorImageView.Visibility = ViewStates.Visible;

                        }

                    }
                    else
                    {
                        // hide imageview
                        holder.SponsorImageView.Visibility = ViewStates.Gone;
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                }


                // Colours are applied on every bind, after the content, from the event colour
                // scheme.
                convertView.SetBackgroundColor(EventColors.C3AsColor);
                holder.SponsorName.SetTextColor(EventColors.T3AsColor);
                holder.SponsorsAddressText.SetTextColor(EventColors.T3AsColor);
                holder.sponsorWebsiteText.SetTextColor(EventColors.T3AsColor);
            }

            return convertView;
        }

        /// <summary>
        /// Decodes a local image file on a background thread and shows it in an image view that is
        /// held only weakly, so the view can be collected meanwhile. A cancelled task, an empty
        /// path, a missing file or a null decode hides the view; a bitmap is shown with FitStart
        /// scaling.
        /// </summary>
        public class ImageDownloader : AsyncTask
        {
            string imageUrl = "";
            private readonly WeakReference<ImageView> imageViewReference;

            public ImageDownloader(ImageView imageView)
            {
                imageViewReference = new WeakReference<ImageView>(imageView);
            }

            // PreExecute --> DoInBackground-->onProgressUpdate-->OnPostExceute
            protected override Java.Lang.Object DoInBackground(params Java.Lang.Object[] Urls)
            {
                // Only the first argument is read, and it is treated as a file path.
                imageUrl = Urls[0].ToString();

                if ((!string.IsNullOrEmpty(imageUrl)) && File.Exists(imageUrl))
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
                var mBitMap = (Bitmap)bitmap1;

                if (IsCancelled)
                {
                    mBitMap = null;
                }

                if (imageViewReference != null && imageViewReference.TryGetTarget(out ImageView imageView))
                {
                    if (imageView != null)
                    {
                        if (mBitMap != null)
                        {
                            imageView.SetImageBitmap(mBitMap);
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
        }

        // Seperate class for clicking 'textview'
        // https://stackoverflow.com/questions/7737102/on-click-event-for-a-textview

        class TextviewClickListener : Java.Lang.Object, View.IOnClickListener
        {
            readonly Activity _activity;
            readonly EventView _eventView;
            readonly SponsorView _sponsorView;

            /// <summary>
            /// Captures the activity, event and sponsor at bind time, so a click opens that
            /// sponsor's URL.
            /// </summary>
            public TextviewClickListener(Activity activity, EventView eventView, SponsorView sponsorView)
            {
                _activity = activity;
                _eventView = eventView;
                _sponsorView = sponsorView;
            }

            public void OnClick(View v)
            {
                // SharedWebViewActivity receives the sponsor URL both as the page and as the
                // export URL. It also gets the event's T2 text colour, the background image path,
                // the C2 fallback colour, and FinishOnNoInternet set to true.
                Intent intent = new Intent(_activity, typeof(SharedWebViewActivity));
                intent.PutExtra("ForegroundColorString", EventColors.T2);
                intent.PutExtra("URL", _sponsorView.URL);
                intent.PutExtra("ExportURL", _sponsorView.URL);
                intent.PutExtra("BackgroundImagePath", AndroidStorage.ImagePathBackground(_activity, _eventView));
                intent.PutExtra("BackgroundColorFallbackString", EventColors.C2);
                intent.PutExtra("FinishOnNoInternet", true);
                _activity.StartActivity(intent);
                // https://stackoverflow.com/questions/10226300/disable-transition-animation-when-start-new-activity-and-finish-current-one
                _activity.OverridePendingTransition(Resource.Animation.abc_fade_in, Resource.Animation.abc_fade_out);
            }
        }

        /// <summary>
        /// The options returned here carry only OutWidth and OutHeight, and they must be passed
        /// unchanged to LoadScaledDownBitmapForDisplayAsync for the same path.
        /// </summary>
        public static BitmapFactory.Options GetBitmapOptionsOfImageAsync(string imagePath)
        {
            // First we will decode the image size
            BitmapFactory.Options options = new BitmapFactory.Options
            {
                // Sets decode bounds only (doesn't load the actual image)
                InJustDecodeBounds = true
            };

            // Decode image size, doesn't allocate memory for Bitmap (loading image to RAM)
            BitmapFactory.DecodeFile(imagePath, options);

            return options;
        }

        /// <summary>
        /// Doubles the sample size while both halved dimensions, divided by it, stay above the
        /// request, and stops as soon as either would not. For a 400 by 320 image and a 100 by 80
        /// request the halves are 200 and 160: 160/1 &gt; 80 and 200/1 &gt; 100 gives 2, then 160/2
        /// = 80 is not above 80, so the result is 2 and the decode is 200 by 160. A 1000 by 800
        /// image gives 8 and decodes to 125 by 100. An image no larger than the request keeps 1.
        /// </summary>
        public static int CalculateInSampleSize(BitmapFactory.Options options, int reqWidth, int reqHeight)
        {
            // Raw height and width of the picture (from options)
            float height = options.OutHeight;
            float width = options.OutWidth;

            double inSampleSize = 1D;

            if (height > reqHeight || width > reqWidth)
            {
                int halfHeight = (int)(height / 2);
                int halfWidth = (int)(width / 2);

                // Calculate biggest inSampleSize value that is a power of 2 and keeps full image resolution above req height and width
                while ((halfHeight / inSampleSize) > reqHeight && (halfWidth / inSampleSize) > reqWidth)
                {
                    inSampleSize *= 2;
                }
            }

            return (int)inSampleSize;
        }

        // Load a scaled down version of an image (to minimaze memory problem)
        // Default position starts at 'left top' corner for best 'scaling'/'fit' position
        public static Bitmap LoadScaledDownBitmapForDisplayAsync(string imagePath, BitmapFactory.Options options, int reqWidth, int reqHeight)
        {
            // Set calculated inSampleSize
            options.InSampleSize = CalculateInSampleSize(options, reqWidth, reqHeight);

            // Now decode bitmap with inSampleSize set
            options.InJustDecodeBounds = false;

            // This second decode reads pixels at the chosen sample size. That size was computed
            // from the bounds-only options, so the order of the two calls matters.
            return BitmapFactory.DecodeFile(imagePath, options);
        }

        // Set Data
        public void setData(List<SponsorView> sponsorViews)
        {
            // Replacing the data resets any filter, because the filtered list becomes a new copy
            // of the new full list.
            _sponsorViewsAll = sponsorViews;
            _sponsorViewsFiltered = new List<SponsorView>(_sponsorViewsAll);

            // Update Data
            NotifyDataSetChanged();
        }

        public void filter(string search)
        {
            if (!string.IsNullOrEmpty(search))
            {
                // A non-empty search narrows the full list, not the current filtered one, so
                // successive searches don't compound. An empty or null search restores a copy of
                // the whole list. Both branches notify the list view.
                _sponsorViewsFiltered = PerformSearchManager.GetFilteredList(search, _sponsorViewsAll, true);
                // Update Data
                NotifyDataSetChanged();

                return;

            }
            else
            {
                _sponsorViewsFiltered = new List<SponsorView>(_sponsorViewsAll);
                NotifyDataSetChanged();

                return;
            }
        }

        // used in local search,, return list of sponser views which user has searched
        public List<SponsorView> GetFilteredData(string search)
        {
            if (!string.IsNullOrEmpty(search))
            {
                // Filters the same way as filter but does not call NotifyDataSetChanged. It
                // returns the adapter's own filtered list, so a caller that shows it must refresh
                // the adapter itself.
                _sponsorViewsFiltered = PerformSearchManager.GetFilteredList(search, _sponsorViewsAll, true);
            }
            else
            {
                // no search string, so show everything
                _sponsorViewsFiltered = new List<SponsorView>(_sponsorViewsAll);
            }

            return _sponsorViewsFiltered;
        }
    }
}
