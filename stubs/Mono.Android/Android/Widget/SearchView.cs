// Stand-in for Android's SearchView: a search button and a query field (Android's own child ids); a query change raises QueryTextChange.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public partial class SearchView : LinearLayout
    {
        readonly EditText _query;
        string _oldQuery = "";
        bool _expanded;

        public SearchView(Context context) : this(context, null)
        {
        }

        public SearchView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            AddView(new ImageView(context) { Id = ResourceNames.SearchButton });
            AddView(_query = new EditText(context) { Id = ResourceNames.SearchSrcText });
            _query.TextChanged += (s, e) =>
            {
                if (_query.Text == _oldQuery) return;
                _oldQuery = _query.Text;
                QueryTextChange?.Invoke(this, new QueryTextChangeEventArgs(false, _query.Text));
            };
            _query.FocusChange += (s, e) => QueryTextFocusChangeListener?.OnFocusChange(this, e.HasFocus);
        }

        public event EventHandler<QueryTextChangeEventArgs> QueryTextChange;

        View.IOnFocusChangeListener QueryTextFocusChangeListener { get; set; }

        internal bool IconifiedByDefault { get; private set; } = true;

        public void SetOnQueryTextFocusChangeListener(View.IOnFocusChangeListener listener) => QueryTextFocusChangeListener = listener;

        public void SetQueryHint(string hint) => _query.Hint = hint;

        public void SetIconifiedByDefault(bool iconified) => IconifiedByDefault = iconified;

        /// <summary>Sets the query text (QueryTextChange when it changed); submitting is not used by the app.</summary>
        public void SetQuery(string query, bool submit) => _query.Text = query ?? "";

        /// <summary>Opens the field: the query is emptied and the field takes the focus, as on Android.</summary>
        public void OnActionViewExpanded()
        {
            if (_expanded) return;
            _expanded = true;
            _query.Text = "";
            _query.RequestFocus();
        }

        /// <summary>Closes the field: the query is emptied and the field loses the focus.</summary>
        public void OnActionViewCollapsed()
        {
            _query.Text = "";
            _query.ClearFocus();
            _expanded = false;
        }

        internal override bool Type(string text) => _query.Type(text);

        internal override bool ShowsText(string text, StringComparison comparison) => _query.ShowsText(text, comparison);

        internal override IEnumerable<View> Shown() => Enumerable.Empty<View>();

        internal override string Describe() => "query " + _query.Describe();

        public partial class QueryTextChangeEventArgs : EventArgs
        {
            public QueryTextChangeEventArgs(bool handled, string newText)
            {
                Handled = handled;
                NewText = newText;
            }

            public bool Handled { get; set; }

            public string NewText { get; }
        }
    }
}
