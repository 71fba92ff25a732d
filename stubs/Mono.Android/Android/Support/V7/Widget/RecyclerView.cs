// Stand-in for the support library's RecyclerView: rows come from the adapter (view holders created, then bound) when first shown and again after a data change.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Android.Support.V7.Widget
{
    public partial class RecyclerView : ViewGroup
    {
        Adapter _adapter;
        readonly Dictionary<int, ViewHolder> _holders = new Dictionary<int, ViewHolder>();
        readonly HashSet<int> _bound = new HashSet<int>();
        int _changes, _count;

        public RecyclerView(Context context) : base(context)
        {
        }

        public RecyclerView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        internal LayoutManager Layout { get; private set; }

        internal Helper.ItemTouchHelper TouchHelper { get; set; }

        public void SetLayoutManager(LayoutManager layout) => Layout = layout;

        public void SetAdapter(Adapter adapter)
        {
            _adapter = adapter;
            _holders.Clear();
            _bound.Clear();
        }

        int Count => _adapter?.ItemCount ?? 0;

        /// <summary>The bound view holder for the position; one not bound since the last data change (or row count) is bound again, reusing the last one of the same view type.</summary>
        internal ViewHolder Row(int position)
        {
            if (_adapter.Changes != _changes || Count != _count)
            {
                _changes = _adapter.Changes;
                _count = Count;
                _bound.Clear();
            }
            if (_bound.Contains(position)) return _holders[position];
            int type = _adapter.GetItemViewType(position);
            if (!_holders.TryGetValue(position, out var holder) || holder.ItemViewType != type)
            {
                holder = _adapter.OnCreateViewHolder(this, type);
                holder.ItemViewType = type;
                holder.ItemView.parent?.RemoveView(holder.ItemView);
                holder.ItemView.parent = this;
                _holders[position] = holder;
            }
            holder.AdapterPosition = position;
            _adapter.OnBindViewHolder(holder, position);
            _bound.Add(position);
            return holder;
        }

        /// <summary>The user taps the row view.</summary>
        internal bool ClickRow(int position) => position >= 0 && position < Count && Row(position).ItemView.Tap();

        /// <summary>The user swipes the row away in a direction (ItemTouchHelper.Left or Right); only an attached helper that allows it takes the swipe.</summary>
        internal bool SwipeRow(int position, int direction)
        {
            if (TouchHelper == null || position < 0 || position >= Count || (TouchHelper.TouchCallback.SwipeDirs & direction) == 0) return false;
            TouchHelper.TouchCallback.OnSwiped(Row(position), direction);
            return true;
        }

        internal override IEnumerable<Views.View> Shown() => Enumerable.Range(0, Math.Min(Count, AdapterView.MaxRows)).Select(p => Row(p).ItemView);

        internal override string Describe() => Count == 0 ? "(empty)" : Count == 1 ? "1 row" : Count + " rows";

        internal override void RenderChildren(StringBuilder sb, string indent)
        {
            for (int p = 0; p < Math.Min(Count, AdapterView.MaxRows); p++)
                if (Row(p).ItemView is Views.View row && row.Shows) row.Render(sb, indent, "[" + p + "] ");
            if (Count > AdapterView.MaxRows) sb.Append(indent).Append("... ").Append(Count - AdapterView.MaxRows).AppendLine(" more rows");
        }

        public abstract partial class Adapter : Java.Lang.Object
        {
            public abstract int ItemCount { get; }

            public virtual int GetItemViewType(int position) => 0;

            public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);

            public abstract void OnBindViewHolder(ViewHolder holder, int position);

            /// <summary>How often the data changed: the recycler view binds its rows again.</summary>
            internal int Changes { get; private set; }

            public void NotifyDataSetChanged() => Changes++;
        }

        public abstract partial class ViewHolder : Java.Lang.Object
        {
            protected ViewHolder(Views.View itemView)
            {
                ItemView = itemView ?? throw new ArgumentNullException(nameof(itemView));
            }

            public Views.View ItemView { get; }

            /// <summary>The position the holder was last bound to (-1 before).</summary>
            public int AdapterPosition { get; internal set; } = -1;

            public int ItemViewType { get; internal set; }
        }

        public abstract partial class LayoutManager : Java.Lang.Object
        {
        }
    }

    public partial class LinearLayoutManager : RecyclerView.LayoutManager
    {
        public LinearLayoutManager(Context context)
        {
        }
    }
}
