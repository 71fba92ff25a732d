namespace fenlaRix.droid
{
    /// <summary>
    /// Interface to be implemented by an Adapter for ViewPager which doesn't provide
    /// <code>getPageTitle()</code> method. e.g. FragmentPagerAdapter or FragmentStatePagerAdapter.
    /// </summary>
    public interface TitleProvider
    {
        /// <summary>
        /// Returns the title for the specified page.
        /// </summary>
        string GetTitle(int position);
    }
}
