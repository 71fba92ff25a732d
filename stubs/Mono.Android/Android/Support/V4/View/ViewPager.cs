// Stand-in for the support library's ViewPager and PagerAdapter: pages come from the adapter around the current one when shown; changing page raises PageSelected.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Util;
using Android.Views;

namespace Android.Support.V4.View
{
    public partial class ViewPager : ViewGroup
    {
        PagerAdapter _adapter;
        int _current;
        readonly Dictionary<int, Java.Lang.Object> _pages = new Dictionary<int, Java.Lang.Object>();
        readonly List<IOnPageChangeListener> _listeners = new List<IOnPageChangeListener>();

        public ViewPager(Context context) : base(context)
        {
        }

        public ViewPager(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>A new adapter drops the pages of the old one.</summary>
        public PagerAdapter Adapter
        {
            get => _adapter;
            set
            {
                _pages.Clear();
                RemoveAllViews();
                _adapter = value;
            }
        }

        /// <summary>Setting another page makes it and its neighbours, then tells the listeners and PageSelected, as Android does.</summary>
        public int CurrentItem
        {
            get => _current;
            set
            {
                int item = Math.Max(0, Math.Min(value, (_adapter?.Count ?? 1) - 1));
                if (item == _current) return;
                _current = item;
                Populate();
                foreach (var l in _listeners.ToList())
                {
                    l.OnPageSelected(item);
                    l.OnPageScrolled(item, 0, 0);
                }
                PageSelected?.Invoke(this, new PageSelectedEventArgs(item));
            }
        }

        public event EventHandler<PageSelectedEventArgs> PageSelected;

        public void AddOnPageChangeListener(IOnPageChangeListener listener) => _listeners.Add(listener);

        /// <summary>Has the adapter make the current page and its neighbours (Android keeps one page on each side).</summary>
        void Populate()
        {
            if (_adapter == null) return;
            for (int p = Math.Max(0, _current - 1); p <= Math.Min(_adapter.Count - 1, _current + 1); p++)
                if (!_pages.ContainsKey(p)) _pages[p] = _adapter.InstantiateItem(this, p);
        }

        internal override IEnumerable<Views.View> Shown()
        {
            Populate();
            return _pages.TryGetValue(_current, out var page) ? Children.Where(c => _adapter.IsViewFromObject(c, page)).ToList() : Enumerable.Empty<Views.View>();
        }

        internal override string Describe() => _adapter == null ? null : $"page {_current + 1}/{_adapter.Count}";

        public partial interface IOnPageChangeListener
        {
            void OnPageScrollStateChanged(int state);

            void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels);

            void OnPageSelected(int position);
        }

        public partial class PageSelectedEventArgs : EventArgs
        {
            public PageSelectedEventArgs(int position)
            {
                Position = position;
            }

            public int Position { get; }
        }
    }

    public abstract partial class PagerAdapter : Java.Lang.Object
    {
        public abstract int Count { get; }

        /// <summary>Makes the page at the position, adds its view to the container and returns the page's key object.</summary>
        public virtual Java.Lang.Object InstantiateItem(ViewGroup container, int position) => throw new NotSupportedException("Required method InstantiateItem was not overridden");

        public abstract bool IsViewFromObject(Views.View view, Java.Lang.Object @object);
    }
}
