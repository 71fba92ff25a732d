// Stand-in for the support library's CardView: a frame layout drawn as a card.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace Android.Support.V7.Widget
{
    public partial class CardView : FrameLayout
    {
        public CardView(Context context) : base(context)
        {
        }

        public CardView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected CardView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
