// Stand-in for Android's adapter views (AdapterView, ListView, GridView): rows come from the adapter when first shown and again after a data change; a row click raises ItemClick.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.Content;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public abstract partial class AdapterView : ViewGroup
    {
        /// <summary>Rows shown on the screen at most (the rest are counted).</summary>
        internal const int MaxRows = 100;

        IListAdapter _adapter;
        readonly Dictionary<int, (int Type, View View)> _rows = new Dictionary<int, (int, View)>();
        readonly HashSet<int> _bound = new HashSet<int>();
        int _changes, _count;
        internal readonly List<View> Headers = new List<View>(), Footers = new List<View>();

        protected AdapterView(Context context) : base(context)
        {
        }

        protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public virtual IListAdapter Adapter
        {
            get => _adapter;
            set
            {
                _adapter = value;
                _rows.Clear();
                _bound.Clear();
                Generation++;
            }
        }

        /// <summary>Changes each time the rows are dropped (new adapter, data change, other row count), so views kept beside them (sticky headers) are dropped too.</summary>
        internal int Generation { get; private set; }

        /// <summary>After NotifyDataSetChanged or with another row count, the rows shown are asked for again; until then they stay as they are, as on Android.</summary>
        internal int Sync()
        {
            int changes = (Adapter as BaseAdapter)?.Changes ?? 0, count = Adapter?.Count ?? 0;
            if (changes != _changes || count != _count)
            {
                _changes = changes;
                _count = count;
                _bound.Clear();
                Generation++;
            }
            return Generation;
        }

        /// <summary>Rows with header and footer views.</summary>
        public int Count => Headers.Count + (Adapter?.Count ?? 0) + Footers.Count;

        public event EventHandler<ItemClickEventArgs> ItemClick;

        IOnItemClickListener OnItemClickListener { get; set; }

        public void SetOnItemClickListener(IOnItemClickListener listener) => OnItemClickListener = listener;

        /// <summary>The row view at the position (headers first, then the adapter's rows, then footers); an adapter row not asked for since the last change is asked for, reusing the last view of the same type.</summary>
        internal View Row(int position)
        {
            if (position < Headers.Count) return Headers[position];
            int p = position - Headers.Count, n = Adapter?.Count ?? 0;
            if (p >= n) return Footers[p - n];
            Sync();
            if (_bound.Contains(p)) return _rows[p].View;
            int type = Adapter.GetItemViewType(p);
            var old = _rows.TryGetValue(p, out var row) && row.Type == type ? row.View : null;
            var view = Adapter.GetView(p, old, this);
            if (view != null)
            {
                view.parent?.RemoveView(view);
                view.parent = this;
            }
            _rows[p] = (type, view);
            _bound.Add(p);
            return view;
        }

        /// <summary>The position of a row view shown last, or -1.</summary>
        internal int PositionOf(View view)
        {
            int i = Headers.IndexOf(view);
            if (i >= 0) return i;
            var p = _rows.Where(r => r.Value.View == view).Select(r => r.Key).DefaultIfEmpty(-1).First();
            if (p >= 0) return Headers.Count + p;
            i = Footers.IndexOf(view);
            return i < 0 ? -1 : Headers.Count + (Adapter?.Count ?? 0) + i;
        }

        /// <summary>The user taps the row: a disabled adapter row ignores it, otherwise the listener and ItemClick get it (with Android's position and id).</summary>
        internal bool ClickRow(int position)
        {
            if (position < 0 || position >= Count) return false;
            int p = position - Headers.Count;
            bool adapterRow = p >= 0 && p < (Adapter?.Count ?? 0);
            if (adapterRow && !Adapter.IsEnabled(p)) return false;
            var view = Row(position);
            long id = adapterRow ? Adapter.GetItemId(p) : -1;
            OnItemClickListener?.OnItemClick(this, view, position, id);
            ItemClick?.Invoke(this, new ItemClickEventArgs(this, view, position, id));
            return true;
        }

        internal override IEnumerable<View> Shown() => Enumerable.Range(0, Math.Min(Count, MaxRows)).Select(Row).Where(v => v != null);

        internal override string Describe() => Count == 0 ? "(empty)" : Count == 1 ? "1 row" : Count + " rows";

        internal override void RenderChildren(StringBuilder sb, string indent)
        {
            for (int i = 0; i < Math.Min(Count, MaxRows); i++)
                if (Row(i) is View row && row.Shows) row.Render(sb, indent, "[" + i + "] ");
            if (Count > MaxRows) sb.Append(indent).Append("... ").Append(Count - MaxRows).AppendLine(" more rows");
        }

        public partial class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(AdapterView parent, View view, int position, long id)
            {
                Parent = parent;
                View = view;
                Position = position;
                Id = id;
            }

            public AdapterView Parent { get; }

            public View View { get; }

            public int Position { get; }

            public long Id { get; }
        }

        public partial interface IOnItemClickListener
        {
            void OnItemClick(AdapterView parent, View view, int position, long id);
        }
    }

    public partial class ListView : AdapterView
    {
        public ListView(Context context) : base(context)
        {
        }

        public ListView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public Drawable Selector { get; set; }

        internal bool DrawSelectorOnTop { get; private set; }

        internal int Selection { get; private set; }

        public void SetDrawSelectorOnTop(bool onTop) => DrawSelectorOnTop = onTop;

        public void SetSelector(int resID) => Selector = Resources.Current.GetDrawable(resID);

        /// <summary>Scrolls to the row; the text screen shows all rows anyway.</summary>
        public void SetSelection(int position) => Selection = position;

        public void AddHeaderView(View v)
        {
            Headers.Add(v);
            v.parent = this;
        }

        public void AddFooterView(View v)
        {
            Footers.Add(v);
            v.parent = this;
        }
    }

    public partial class GridView : AdapterView
    {
        public GridView(Context context) : base(context)
        {
        }

        public GridView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public bool FastScrollEnabled { get; set; }

        public bool ScrollingCacheEnabled { get; set; }

        public bool SmoothScrollbarEnabled { get; set; }

        public bool AnimationCacheEnabled { get; set; }

        public int VerticalSpacing { get; set; }

        public int HorizontalSpacing { get; set; }

        /// <summary>The number of columns, or -1 (auto fit) until layout has worked it out.</summary>
        public int NumColumns { get; set; } = -1;
    }
}
