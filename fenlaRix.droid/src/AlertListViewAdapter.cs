using System.Collections.Generic;
using Android.Graphics;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;

namespace fenlaRix.droid
{
    /// <summary>
    /// One text row per option of the connect dialog, in the order of the given list.
    /// </summary>
    public class AlertListViewAdapter : BaseAdapter<string>
    {
        private readonly FragmentActivity _activity;
        private readonly List<string> _items;

        public AlertListViewAdapter(FragmentActivity activity, List<string> items)
        {
            _activity = activity;
            _items = items;
        }

        public override int Count
        {
            get { return _items.Count; }
        }

        public override string this[int position]
        {
            get { return _items[position]; }
        }

        public override long GetItemId(int position)
        {
            // The row position doubles as the id, so ids are not stable across list changes.
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // A recycled row is reused as is, so the layout's root must be a TextView for the cast
            // to hold. The false argument leaves attaching the row to the list.
            var textView = (TextView)(convertView ?? _activity.LayoutInflater.Inflate(Resource.Layout.AlertListItem, parent, false));
            textView.Text = _items[position];
            textView.SetTypeface(FontUtil.TypefaceSubTitle(_activity), TypefaceStyle.Normal);
            return textView;
        }
    }
}
