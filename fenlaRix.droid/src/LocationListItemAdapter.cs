using System;
using System.Collections.Generic;
using System.IO;
using Android.App;
using Android.Views;
using Android.Widget;
using fenlarix.shared;
using fenlarix.shared.Entities;

namespace fenlaRix.droid
{
    /// <summary>
    /// Adapter for the location grid; the search filter works on a copy so the full list is kept.
    /// </summary>
    public class LocationListItemAdapter : BaseAdapter
    {
        private Activity _activity;
        private List<AppLocationView> _locationViewsAll;
        private List<AppLocationView> _locationsFiltered;
        private EventView _eventView;

        private class ViewHolder : Java.Lang.Object
        {
            public TextView LocationName;
            public ImageView LocationImage;
        }

        public LocationListItemAdapter(Activity activity, List<AppLocationView> locationViews, EventView eventView)
        {
            _activity = activity;
            _locationViewsAll = locationViews;
            // The grid reads only this copy, so a filter can replace it without touching the full
            // list.
            _locationsFiltered = new List<AppLocationView>(_locationViewsAll);
            _eventView = eventView;
        }

        public override int Count
        {
            get { return _locationsFiltered.Count; }
        }

        public override Java.Lang.Object GetItem(int position)
        {
            return null;
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public AppLocationView GetLocationItem(int position)
        {
            return _locationsFiltered[position];
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            ViewHolder viewHolder;
            // New rows store their holder in Tag. Any recycled row must have come from this
            // method, or the cast below fails.
            if (convertView == null)
            {
                convertView = _activity.LayoutInflater.Inflate(Resource.Layout.row_location, parent, false);
                viewHolder = new ViewHolder
                {
                    LocationName = convertView.FindViewById<TextView>(Resource.Id.textViewLocationName),
                    LocationImage = convertView.FindViewById<ImageView>(Resource.Id.imageViewLocationImage)
                };
                convertView.Tag = viewHolder;
            }
            else
            {
                viewHolder = (ViewHolder)convertView.Tag;
            }

            AppLocationView locationView = GetLocationItem(position);

            viewHolder.LocationName.Text = locationView.Name;
            FontUtil.StyleAsInlineTitleMedium(EventColors.T3AsColor, viewHolder.LocationName);

            // Image decode errors are only logged, so one bad file does not break the grid.
            string imagePath = AndroidStorage.ImagePathLocation(_activity, _eventView, locationView);
            try
            {
                if (File.Exists(imagePath))
                {
                    // The picture is scaled to 100 by 80 dp.
                    viewHolder.LocationImage.SetImageBitmap(ImageUtil.LoadBitmapScaledDp(_activity, imagePath, 100, 80));
                    viewHolder.LocationImage.Visibility = ViewStates.Visible;
                }
                else
                {
                    // Gone rather than Invisible, so a row without a picture takes no image space.
                    viewHolder.LocationImage.Visibility = ViewStates.Gone;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            convertView.SetBackgroundColor(EventColors.C3AsColor);
            return convertView;
        }

        /// <summary>
        /// New data also drops any active filter.
        /// </summary>
        public void setData(List<AppLocationView> locationViews)
        {
            _locationViewsAll = locationViews;
            _locationsFiltered = new List<AppLocationView>(_locationViewsAll);
            NotifyDataSetChanged();
        }

        public void filter(string search)
        {
            // GetFilteredData does not notify the grid, so this call must follow it.
            GetFilteredData(search);
            NotifyDataSetChanged();
        }

        /// <summary>
        /// Replaces the filtered list without notifying the grid.
        /// </summary>
        public List<AppLocationView> GetFilteredData(string search)
        {
            // A null or empty search shows a fresh copy of the full list.
            _locationsFiltered = !String.IsNullOrEmpty(search)
                ? PerformSearchManager.GetFilteredList(search, _locationViewsAll, true)
                : new List<AppLocationView>(_locationViewsAll);
            return _locationsFiltered;
        }
    }
}
