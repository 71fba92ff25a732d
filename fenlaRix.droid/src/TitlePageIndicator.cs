/*
 * Lays out one TextView per ViewPager page in a horizontal row and highlights the current one.
 * SetViewPager registers the indicator as the pager's page-change listener and builds the titles;
 * SetCurrentItem and OnPageSelected move the highlight, and each style setter restyles every title
 * at once through UpdateTitles. Page events are passed on to one optional listener. SetViewPager
 * has to run before SetCurrentItem or NotifyDataSetChanged, which read the pager; style setters
 * may come earlier, while the title list is still empty.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Support.V4.View;
using Android.Util;
using Android.Widget;

namespace fenlaRix.droid
{
    /// <summary>
    /// Shows the page titles of a ViewPager whose adapter is a TitleProvider, marks the current
    /// one and turns to a page when its title is tapped.
    /// </summary>
    public class TitlePageIndicator : LinearLayout, PageIndicator
    {
        /// <summary>
        /// Kept in page order, so an index here is a page index.
        /// </summary>
        private readonly List<TextView> _titleViews = new List<TextView>();
        private ViewPager _viewPager;
        private ViewPager.IOnPageChangeListener _listener;
        /// <summary>
        /// Index of the highlighted title, kept in step by SetCurrentItem and OnPageSelected.
        /// </summary>
        private int _currentPage;

        /// <summary>
        /// Zero, the start value, leaves the TextView's own text size in place.
        /// </summary>
        private float _textSizePx;
        private Typeface _typeface;
        private Color _textColor = Color.Black;
        private Color _selectedColor = Color.Black;
        private bool _selectedBold;
        private Color _footerColor = Color.Black;
        private IndicatorStyle _footerIndicatorStyle = IndicatorStyle.None;

        public TitlePageIndicator(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Orientation = Orientation.Horizontal;
        }

        /// <summary>
        /// Every setter restyles at once; before the pager is set there are no titles, so only the
        /// value is stored.
        /// </summary>
        public void SetTextSize(float textSizePx) { _textSizePx = textSizePx; UpdateTitles(); }

        public void SetTypeface(Typeface typeface) { _typeface = typeface; UpdateTitles(); }

        public void SetTextColor(Color textColor) { _textColor = textColor; UpdateTitles(); }

        public void SetSelectedColor(Color selectedColor) { _selectedColor = selectedColor; UpdateTitles(); }

        public void SetSelectedBold(bool selectedBold) { _selectedBold = selectedBold; UpdateTitles(); }

        public void SetFooterColor(Color footerColor) { _footerColor = footerColor; UpdateTitles(); }

        public void SetFooterIndicatorStyle(IndicatorStyle indicatorStyle) { _footerIndicatorStyle = indicatorStyle; UpdateTitles(); }

        /// <summary>
        /// The pager's adapter has to implement TitleProvider, or the cast when the titles are
        /// built throws.
        /// </summary>
        public void SetViewPager(ViewPager view)
        {
            _viewPager = view;
            _viewPager.AddOnPageChangeListener(this);
            // Starts from the pager's own page so the first highlight matches what is shown.
            _currentPage = _viewPager.CurrentItem;
            NotifyDataSetChanged();
        }

        public void SetViewPager(ViewPager view, int initialPosition)
        {
            SetViewPager(view);
            SetCurrentItem(initialPosition);
        }

        public void SetCurrentItem(int item)
        {
            _viewPager.CurrentItem = item;
            // Also stored here, so the highlight is right at once rather than waiting for a
            // callback.
            _currentPage = item;
            UpdateTitles();
        }

        public void SetOnPageChangeListener(ViewPager.IOnPageChangeListener listener)
        {
            // Only one listener is kept; a second call replaces the first.
            _listener = listener;
        }

        /// <summary>
        /// Rebuilds one title view per page from the pager's adapter.
        /// </summary>
        public void NotifyDataSetChanged()
        {
            // Views and list are cleared together so child index and page index stay matched.
            RemoveAllViews();
            _titleViews.Clear();
            var titleProvider = (TitleProvider)_viewPager.Adapter;
            for (int i = 0; i < _viewPager.Adapter.Count; i++)
            {
                // Each handler captures its own copy; capturing the loop variable i would give
                // every title the value Count left after the loop.
                int page = i;
                var titleView = new TextView(Context) { Text = titleProvider.GetTitle(i) };
                titleView.SetPadding(20, 10, 20, 10);
                titleView.Click += (sender, args) => SetCurrentItem(page);
                _titleViews.Add(titleView);
                AddView(titleView);
            }
            UpdateTitles();
        }

        /// <summary>
        /// The current title takes the selected colour (bold if set) and, unless the footer style
        /// is None, a frame in the footer colour.
        /// </summary>
        private void UpdateTitles()
        {
            for (int i = 0; i < _titleViews.Count; i++)
            {
                var titleView = _titleViews[i];
                bool selected = i == _currentPage;
                if (_textSizePx > 0)
                    titleView.SetTextSize(ComplexUnitType.Px, _textSizePx);
                titleView.SetTypeface(_typeface, selected && _selectedBold ? TypefaceStyle.Bold : TypefaceStyle.Normal);
                titleView.SetTextColor(selected ? _selectedColor : _textColor);
                titleView.Selected = selected;
                // Setting the background to null otherwise removes the frame from a title that was
                // selected before.
                if (selected && _footerIndicatorStyle != IndicatorStyle.None)
                    ShapeUtil.ApplyRectBorderBackground(2, _footerColor, Color.Transparent, titleView);
                else
                    titleView.Background = null;
            }
        }

        public void OnPageSelected(int position)
        {
            _currentPage = position;
            UpdateTitles();
            _listener?.OnPageSelected(position);
        }

        /// <summary>
        /// Scrolling only passes through; the highlight moves on selection, not while a page is
        /// dragged.
        /// </summary>
        public void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels)
        {
            _listener?.OnPageScrolled(position, positionOffset, positionOffsetPixels);
        }

        public void OnPageScrollStateChanged(int state)
        {
            _listener?.OnPageScrollStateChanged(state);
        }
    }
}
