// Stand-in for Android's Canvas: draws on a bitmap; no pixels are kept, so drawing leaves no trace.
namespace Android.Graphics
{
    public partial class Canvas : Java.Lang.Object
    {
        /// <summary>
        /// Takes any bitmap, where Android throws IllegalStateException for an immutable one, such
        /// as a bitmap decoded without InMutable.
        /// </summary>
        public Canvas(Bitmap bitmap)
        {
        }

        public void DrawBitmap(Bitmap bitmap, float left, float top, Paint paint)
        {
        }

        public void DrawBitmap(Bitmap bitmap, Rect src, Rect dst, Paint paint)
        {
        }

        public void DrawRect(float left, float top, float right, float bottom, Paint paint)
        {
        }

        public void DrawARGB(int a, int r, int g, int b)
        {
        }

        public void DrawRoundRect(RectF rect, float rx, float ry, Paint paint)
        {
        }
    }

    public partial class Rect : Java.Lang.Object
    {
        public Rect(int left, int top, int right, int bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public int Left { get; set; }

        public int Top { get; set; }

        public int Right { get; set; }

        public int Bottom { get; set; }
    }

    public partial class RectF : Java.Lang.Object
    {
        public RectF(Rect r)
        {
            Left = r.Left;
            Top = r.Top;
            Right = r.Right;
            Bottom = r.Bottom;
        }

        public float Left { get; set; }

        public float Top { get; set; }

        public float Right { get; set; }

        public float Bottom { get; set; }
    }
}
