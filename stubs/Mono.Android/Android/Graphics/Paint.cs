// Stand-in for Android's Paint and its modes (PorterDuff, transfer mode, colour filter): the settings a drawing uses.
namespace Android.Graphics
{
    public partial class Paint : Java.Lang.Object
    {
        public bool AntiAlias { get; set; }

        public Color Color { get; set; }

        public bool UnderlineText { get; set; }

        internal Xfermode Xfermode { get; private set; }

        public Xfermode SetXfermode(Xfermode xfermode) => Xfermode = xfermode;
    }

    [System.Flags]
    public enum PaintFlags
    {
        None = 0,
        AntiAlias = 1,
        UnderlineText = 8
    }

    public partial class PorterDuff : Java.Lang.Object
    {
        public enum Mode
        {
            Clear = 0,
            SrcIn = 5,
            SrcAtop = 9
        }
    }

    public partial class Xfermode : Java.Lang.Object
    {
    }

    public partial class PorterDuffXfermode : Xfermode
    {
        public PorterDuffXfermode(PorterDuff.Mode mode)
        {
            Mode = mode;
        }

        internal PorterDuff.Mode Mode { get; }
    }

    /// <summary>A colour blended over a drawing in a PorterDuff mode.</summary>
    public partial class ColorFilter : Java.Lang.Object
    {
        internal ColorFilter(Color color, PorterDuff.Mode mode)
        {
            Color = color;
            Mode = mode;
        }

        internal Color Color { get; }

        internal PorterDuff.Mode Mode { get; }
    }
}
