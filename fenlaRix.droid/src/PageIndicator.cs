using Android.Support.V4.View;

namespace fenlaRix.droid
{
    /// <summary>
    /// Interface for ViewPager indicator (not the one of Android).
    /// </summary>
    public interface PageIndicator : ViewPager.IOnPageChangeListener
    {
        void SetViewPager(ViewPager view);

        /// <summary>
        /// initialPosition selects the page that is shown first after binding.
        /// </summary>
        void SetViewPager(ViewPager view, int initialPosition);
        
        void SetCurrentItem(int item);

        /// <summary>
        /// Takes a listener, which then receives the page changes that reach the indicator.
        /// </summary>
        void SetOnPageChangeListener(ViewPager.IOnPageChangeListener listener);
        
        void NotifyDataSetChanged();
    }
}
