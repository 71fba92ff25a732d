// Stand-in for Android's WebSettings: the settings of a web view, kept as set.
namespace Android.Webkit
{
    public partial class WebSettings : Java.Lang.Object
    {
        internal WebSettings()
        {
        }

        public bool JavaScriptEnabled { get; set; }

        public bool LoadWithOverviewMode { get; set; }

        public bool UseWideViewPort { get; set; }

        public bool BuiltInZoomControls { get; set; }

        public bool AllowFileAccess { get; set; } = true;

        public bool AllowContentAccess { get; set; } = true;

        public int DefaultFontSize { get; set; } = 16;

        public MixedContentHandling MixedContentMode { get; set; } = MixedContentHandling.NeverAllow;

        public CacheModes CacheMode { get; set; } = CacheModes.Default;

        internal bool SupportZoom { get; private set; } = true;

        public void SetSupportZoom(bool support) => SupportZoom = support;
    }

    public enum MixedContentHandling
    {
        AlwaysAllow = 0,
        NeverAllow = 1,
        CompatibilityMode = 2
    }

    /// <summary>
    /// Android's cache modes also include cache-only and cache-else-network loading, which this
    /// stub does not define.
    /// </summary>
    public enum CacheModes
    {
        Default = -1,
        NoCache = 2
    }
}
