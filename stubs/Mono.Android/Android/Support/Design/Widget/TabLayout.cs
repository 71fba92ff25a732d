// Stand-in for the design library's TabLayout: one tab per page of a view pager, the tab of the current page selected.
using System.Collections.Generic;
using Android.Content;
using Android.Support.V4.View;
using Android.Util;
using Android.Widget;

namespace Android.Support.Design.Widget
{
    public partial class TabLayout : FrameLayout
    {
        public const int GravityFill = 0;
        public const int GravityCenter = 1;

        readonly List<Tab> _tabs = new List<Tab>();
        ViewPager _pager;

        public TabLayout(Context context) : base(context)
        {
        }

        public TabLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public int TabGravity { get; set; }

        internal int SelectedTabIndicatorHeight { get; private set; }

        public void SetSelectedTabIndicatorHeight(int height) => SelectedTabIndicatorHeight = height;

        public Tab GetTabAt(int index) => index >= 0 && index < _tabs.Count ? _tabs[index] : null;

        /// <summary>Makes a tab per page and follows the pager's page from then on.</summary>
        public void SetupWithViewPager(ViewPager viewPager)
        {
            _tabs.Clear();
            _pager = viewPager;
            // Tabs are made once, without page titles; Android also titles them and remakes them
            // when the adapter's data changes.
            for (int i = 0; i < (viewPager.Adapter?.Count ?? 0); i++) _tabs.Add(new Tab(i));
            // Only the pager drives selection here; in Android tapping a tab also turns the pager.
            viewPager.PageSelected += (s, e) => Select(e.Position);
            Select(viewPager.CurrentItem);
        }

        void Select(int position)
        {
            foreach (var tab in _tabs) tab.Selected = tab.Position == position;
        }

        internal override string Describe() => _pager == null ? null : $"tab {_pager.CurrentItem + 1}/{_tabs.Count}";

        public sealed partial class Tab : Java.Lang.Object
        {
            internal Tab(int position)
            {
                Position = position;
            }

            public int Position { get; }

            public Views.View CustomView { get; private set; }

            /// <summary>The custom view shows whether the tab is selected.</summary>
            internal bool Selected
            {
                set
                {
                    if (CustomView != null) CustomView.Selected = value;
                }
            }

            public Tab SetCustomView(Views.View view)
            {
                CustomView = view;
                return this;
            }
        }
    }
}
