// Stand-in for the StickyListHeaders library's list: a list whose rows are grouped under header views from its adapter (a new header where the header id changes).
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace StickyListHeaders
{
    public partial class StickyListHeadersListView : ListView
    {
        readonly Dictionary<long, View> _headers = new Dictionary<long, View>();
        readonly Dictionary<int, View> _above = new Dictionary<int, View>();
        int _generation = -1;

        public StickyListHeadersListView(Context context) : base(context)
        {
        }

        public StickyListHeadersListView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>The header view above the adapter row, or null when the row continues the group before it; asked for again only after a data change, as the rows.</summary>
        View HeaderAbove(int position)
        {
            if (!(Adapter is IStickyListHeadersAdapter adapter) || position < 0 || position >= adapter.Count) return null;
            if (Sync() != _generation)
            {
                _above.Clear();
                _generation = Generation;
            }
            if (_above.TryGetValue(position, out var shown)) return shown;
            long id = adapter.GetHeaderId(position);
            if (position > 0 && adapter.GetHeaderId(position - 1) == id) return _above[position] = null;
            _headers.TryGetValue(id, out var old);
            var header = adapter.GetHeaderView(position, old, this);
            if (header != null) _headers[id] = header;
            return _above[position] = header;
        }

        internal override IEnumerable<View> Shown() => base.Shown().SelectMany((row, i) => new[] { HeaderAbove(i - Headers.Count), row }).Where(v => v != null);

        internal override void RenderChildren(StringBuilder sb, string indent)
        {
            for (int i = 0; i < System.Math.Min(Count, MaxRows); i++)
            {
                if (HeaderAbove(i - Headers.Count) is View header && header.Shows) header.Render(sb, indent, "(header) ");
                if (Row(i) is View row && row.Shows) row.Render(sb, indent, "[" + i + "] ");
            }
            if (Count > MaxRows) sb.Append(indent).Append("... ").Append(Count - MaxRows).AppendLine(" more rows");
        }
    }

    public partial interface IStickyListHeadersAdapter : IListAdapter
    {
        View GetHeaderView(int position, View convertView, ViewGroup parent);

        long GetHeaderId(int position);
    }
}
