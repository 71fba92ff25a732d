// Stand-in for Android's ImageView and ImageButton: the drawable shown (a bitmap's size is what the screen reports), its colour filter and alpha.
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public partial class ImageView : View
    {
        public ImageView(Context context) : base(context)
        {
        }

        public ImageView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            // Only the src attribute is read here, whereas Android's ImageView also applies layout
            // attributes such as scaleType, tint and adjustViewBounds.
            if (Attr(attrs, "src") is string src) Drawable = Resources.Current.LoadDrawable(src);
        }

        public Drawable Drawable { get; private set; }

        internal ColorFilter ColorFilter { get; private set; }

        public int ImageAlpha { get; set; } = 255;

        internal ScaleType Scale { get; private set; } = ScaleType.FitCenter;

        public void SetImageDrawable(Drawable drawable) => Drawable = drawable;

        public void SetImageBitmap(Bitmap bm) => Drawable = bm == null ? null : new BitmapDrawable(bm);

        /// <summary>An unknown resource leaves the view empty (Android only logs it).</summary>
        public void SetImageResource(int resId) => Drawable = Resources.Current.LoadDrawable(resId);

        public void SetColorFilter(Color color) => SetColorFilter(color, PorterDuff.Mode.SrcAtop);

        public void SetColorFilter(Color color, PorterDuff.Mode mode) => ColorFilter = new ColorFilter(color, mode);

        public void SetColorFilter(ColorFilter cf) => ColorFilter = cf;

        public void SetScaleType(ScaleType scaleType) => Scale = scaleType;

        internal override string Describe() => Drawable == null ? null : Drawable.IntrinsicWidth < 0 ? "[image]" : $"[image {Drawable.IntrinsicWidth}x{Drawable.IntrinsicHeight}]";

        /// <summary>
        /// Only two of Android's scale types are here; Android also has Center, CenterCrop,
        /// CenterInside, FitEnd, FitXy and Matrix.
        /// </summary>
        public enum ScaleType
        {
            FitCenter,
            FitStart
        }
    }

    public partial class ImageButton : ImageView
    {
        public ImageButton(Context context) : base(context)
        {
            Clickable = Focusable = true;
        }

        public ImageButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Clickable = Focusable = true;
        }
    }
}
