// Stand-in for Android's Window: the window of an activity or dialog, keeping its layout attributes (window animations).
using Android.Content;

namespace Android.Views
{
    public partial class Window : Java.Lang.Object
    {
        public Window(Context context)
        {
            Context = context;
        }

        public Context Context { get; }

        public WindowManagerLayoutParams Attributes { get; set; } = new WindowManagerLayoutParams();
    }

    public partial class WindowManagerLayoutParams : ViewGroup.LayoutParams
    {
        public WindowManagerLayoutParams() : base(MatchParent, MatchParent)
        {
        }

        /// <summary>The style resource of the window's enter and exit animations.</summary>
        public int WindowAnimations { get; set; }
    }
}
