// Stand-in for the design library's CoordinatorLayout: a layout that also hosts snackbars.
using Android.Content;
using Android.Util;
using Android.Views;

namespace Android.Support.Design.Widget
{
    public partial class CoordinatorLayout : ViewGroup
    {
        public CoordinatorLayout(Context context) : base(context)
        {
        }

        public CoordinatorLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}
