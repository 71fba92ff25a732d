/*
 * Shows news items in a RecyclerView. Each row has a timestamp, a headline, an optional thumbnail
 * and a cross button. The adapter keeps the full list and a filtered copy. Counts, lookups and
 * binding all read the filtered copy, while inserts go into the full list and then rebuild the
 * filtered copy. The view holder sends row clicks and long clicks back to the adapter, which
 * raises them again as its own events. The cross button reports its bound position through the
 * delegate passed to the constructor.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using fenlarix.shared;
using fenlarix.shared.Entities;
using System;
using System.Collections.Generic;
using System.IO;

namespace fenlaRix.droid.Views.News
{
    internal class NewsOverviewRecyclerAdapter : RecyclerView.Adapter
    {
        public event EventHandler<NewsOverviewRecyclerItemAdapterClickEventArgs> ItemClick;
        public event EventHandler<NewsOverviewRecyclerItemAdapterClickEventArgs> ItemLongClick;

        private Context _context;
        private EventView _eventView;
        /// <summary>
        /// Every item, whatever the filter; InsertItem writes here.
        /// </summary>
        private List<NewsView> _itemsAll;
        /// <summary>
        /// The items actually displayed; positions handed out by the RecyclerView, the indexer and
        /// RemoveItem are indexes into this list.
        /// </summary>
        private List<NewsView> _itemsFiltered;
        private OnItemRemovedByClick _removedClickHandler;
        /// <summary>
        /// Kept so InsertItem can apply the same search again after adding an item.
        /// </summary>
        private string _lastFilterString = null;

        public NewsOverviewRecyclerAdapter(Context context, EventView eventView, OnItemRemovedByClick removedClickHandler)
        {
            _context = context;
            _eventView = eventView;
            _itemsAll = new List<NewsView>();
            _itemsFiltered = new List<NewsView>();
            _removedClickHandler = removedClickHandler;
        }

        /// <summary>
        /// The filtered list is reset to every item here even if _lastFilterString is set, because
        /// the stored search is only applied again by FilterData or InsertItem.
        /// </summary>
        public void SetData(List<NewsView> dataList)
        {
            // Split dataList into separate lists, to avoid synchronization problems
            _itemsAll = new List<NewsView>(dataList);
            _itemsFiltered = new List<NewsView>(dataList);
            this.NotifyDataSetChanged();
        }

        public void FilterData(string search)
        {
            _lastFilterString = search;
            // A null or empty search shows a fresh copy of all items. That way, later removals
            // from the filtered list never touch _itemsAll through a shared reference.
            if (!String.IsNullOrEmpty(search))
            {
                _itemsFiltered = PerformSearchManager.GetFilteredList(search, _itemsAll, true);
                NotifyDataSetChanged();
            }
            else
            {
                _itemsFiltered = new List<NewsView>(_itemsAll);
                NotifyDataSetChanged();
            }
        }

        public void InsertItem(NewsView newsView, int position)
        {
            if (newsView == null)
                return;

            // The position indexes the full list, not the displayed one. Anything outside
            // 0..Count-1 appends. With 3 items, both -1 and 3 add at the end.
            if ((position >= 0) && (position < _itemsAll.Count))
                _itemsAll.Insert(position, newsView);
            else
                _itemsAll.Add(newsView);

            if (!string.IsNullOrEmpty(_lastFilterString))
                FilterData(_lastFilterString);
            else
                _itemsFiltered = new List<NewsView>(_itemsAll);

            this.NotifyDataSetChanged();
        }

        /// <summary>
        /// The position is a displayed (filtered) index. An out-of-range position returns false and
        /// leaves the lists unchanged.
        /// </summary>
        public bool RemoveItem(int position)
        {
            NewsView item = this[position];
            if (item == null)
                return false;

            // Removal is by item, not index, so the same entry leaves both lists even when their
            // indexes differ.
            _itemsAll.Remove(item);
            _itemsFiltered.Remove(item);
            this.NotifyDataSetChanged();
            return true;
        }

        /// <summary>
        /// Returns null instead of throwing for positions outside the filtered list.
        /// </summary>
        public NewsView this[int position]
        {
            get
            {
                if ((position < 0) || (position >= _itemsFiltered.Count))
                    return null;
                return _itemsFiltered[position];
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView =
                LayoutInflater.From(parent.Context).Inflate(Resource.Layout.RecyclerItemNews, parent, false);
            return new NewsOverviewRecyclerItemAdapterViewHolder(itemView, OnClick, OnLongClick);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder viewHolder, int position)
        {
            // The RecyclerView only binds positions below ItemCount, so this direct index stays
            // within _itemsFiltered.
            var item = _itemsFiltered[position];
            var holder = viewHolder as NewsOverviewRecyclerItemAdapterViewHolder;

            // Content
            holder.TimeStamp.Text = LocalizationUtil.FormatAsNewsDate(item.Time);
            holder.Headline.Text = item.Headline;

            // Styling
            FontUtil.StyleAsInlineSubTitleMedium(EventColors.T3AsColor, holder.TimeStamp);
            FontUtil.StyleAsInlineTitleLarge(EventColors.T3AsColor, holder.Headline);
            holder.CrossButton.SetColorFilter(EventColors.T3AsColor, PorterDuff.Mode.SrcAtop);
            holder.ContainerLayout.SetBackgroundColor(EventColors.C3AsColor);

            // Events
            holder.CrossButton.SetOnClickListener(
                new SimpleClickListener(
                    action: () =>
                    {
                        _removedClickHandler?.Invoke(position);
                    }
                )
            );

            // Image
            if (holder.Image.Drawable != null)
            {
                var drawable = holder.Image.Drawable;
                holder.Image.SetImageDrawable(null);
                drawable.Dispose();
            }
            if (!string.IsNullOrEmpty(item.Picture))
            {
                holder.ImageLayout.Visibility = ViewStates.Visible;
                var picturePath = AndroidStorage.ImagePathNews(_context, _eventView, item);
                try
                {
                    // If the file is missing, the image layout stays visible but the ImageView
                    // remains empty.
                    if (File.Exists(picturePath))
                    {
                        // Scales the picture to 64 by 64 dp. The using block ends the C# wrapper
                        // after the bitmap has been handed to the ImageView.
                        using (Bitmap bitmap = ImageUtil.LoadBitmapScaledDp(_context, picturePath, 64, 64))
                        {
                            holder.Image.SetImageBitmap(bitmap);
                            holder.Image.Visibility = ViewStates.Visible;
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogUtil.Error(this, "Could not load news picture", ex);
                }
            }
            else
            {
                // Rows without a picture collapse the image area so it takes no space.
                holder.ImageLayout.Visibility = ViewStates.Gone;
            }
        }

        public override int ItemCount
        {
            get
            {
                return _itemsFiltered.Count;
            }
        }

        /// <summary>
        /// Passed to each view holder as its click callback, so that subscribers see the adapter as
        /// the sender.
        /// </summary>
        private void OnClick(NewsOverviewRecyclerItemAdapterClickEventArgs args)
        {
            ItemClick?.Invoke(this, args);
        }

        private void OnLongClick(NewsOverviewRecyclerItemAdapterClickEventArgs args)
        {
            ItemLongClick?.Invoke(this, args);
        }

        /// <summary>
        /// Receives the filtered-list position captured when the row was bound.
        /// </summary>
        public delegate void OnItemRemovedByClick(int position);
    }

    public class NewsOverviewRecyclerItemAdapterViewHolder : RecyclerView.ViewHolder
    {
        public LinearLayout ContainerLayout { get; set; }
        public LinearLayout ImageLayout { get; set; }
        public ImageView Image { get; set; }
        public TextView TimeStamp { get; set; }
        public TextView Headline { get; set; }
        public ImageButton CrossButton { get; set; }

        /// <summary>
        /// The click handlers are attached once per holder. Each reads AdapterPosition when the
        /// click happens, so a recycled holder reports its current position rather than the one it
        /// was created for. The RecyclerView gives NO_POSITION (-1) while a layout is pending.
        /// </summary>
        public NewsOverviewRecyclerItemAdapterViewHolder(View itemView,
            Action<NewsOverviewRecyclerItemAdapterClickEventArgs> clickListener,
            Action<NewsOverviewRecyclerItemAdapterClickEventArgs> longClickListener) : base(itemView)
        {
            itemView.Click += (sender, e) => clickListener(
                new NewsOverviewRecyclerItemAdapterClickEventArgs
                {
                    View = itemView,
                    Position = AdapterPosition
                });
            itemView.LongClick += (sender, e) => longClickListener(
                new NewsOverviewRecyclerItemAdapterClickEventArgs
                {
                    View = itemView,
                    Position = AdapterPosition
                });
            ContainerLayout = itemView.FindViewById<LinearLayout>(Resource.Id.RecyclerItemNews_Container);
            ImageLayout = itemView.FindViewById<LinearLayout>(Resource.Id.RecyclerItemNews_ImageLayout);
            Image = itemView.FindViewById<ImageView>(Resource.Id.RecyclerItemNews_Image);
            TimeStamp = itemView.FindViewById<TextView>(Resource.Id.RecyclerItemNews_Timestamp);
            Headline = itemView.FindViewById<TextView>(Resource.Id.RecyclerItemNews_Headline);
            CrossButton = itemView.FindViewById<ImageButton>(Resource.Id.RecyclerItemNews_CrossButton);
            // The cross button starts invisible. The adapter colours it and gives it a listener on
            // every bind but never changes its visibility.
            CrossButton.Visibility = ViewStates.Invisible;
        }
    }

    public class NewsOverviewRecyclerItemAdapterClickEventArgs : EventArgs
    {
        public View View { get; set; }
        /// <summary>
        /// The holder's AdapterPosition at the moment of the click, which may be -1.
        /// </summary>
        public int Position { get; set; }
    }

    /// <summary>
    /// Wraps a C# Action in a Java click listener. Deriving from Java.Lang.Object lets Android hold
    /// it as a View.IOnClickListener.
    /// </summary>
    public class SimpleClickListener : Java.Lang.Object, View.IOnClickListener
    {
        private Action _action;

        public SimpleClickListener(Action action)
        {
            _action = action;
        }

        public void OnClick(View v)
        {
            // With a null action, a click does nothing.
            _action?.Invoke();
        }
    }
}
