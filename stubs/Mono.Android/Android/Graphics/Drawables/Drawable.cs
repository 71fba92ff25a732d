// Stand-in for Android's drawables (colour, bitmap, shape, state list, layers): what a view shows as background or image, with its colour filter.
using System.Collections.Generic;
using System.Linq;

namespace Android.Graphics.Drawables
{
    public abstract partial class Drawable : Java.Lang.Object
    {
        /// <summary>The drawable's own width in pixels, or -1 when it has none.</summary>
        public virtual int IntrinsicWidth => -1;

        public virtual int IntrinsicHeight => -1;

        internal ColorFilter ColorFilter { get; private set; }

        public void SetColorFilter(Color color, PorterDuff.Mode mode) => ColorFilter = new ColorFilter(color, mode);
    }

    public partial class ColorDrawable : Drawable
    {
        public ColorDrawable(Color color)
        {
            Color = color;
        }

        public Color Color { get; set; }
    }

    public partial class BitmapDrawable : Drawable
    {
        public BitmapDrawable(Bitmap bitmap)
        {
            Bitmap = bitmap;
        }

        public Bitmap Bitmap { get; }

        /// <summary>
        /// The bitmap's own size is used as it is here. Android scales it from the bitmap's density
        /// to the display's.
        /// </summary>
        public override int IntrinsicWidth => Bitmap?.Width ?? -1;

        public override int IntrinsicHeight => Bitmap?.Height ?? -1;
    }

    public partial class GradientDrawable : Drawable
    {
        int _width = -1, _height = -1;

        internal ShapeType Shape { get; private set; }

        internal float[] CornerRadii { get; private set; }

        internal int Color { get; private set; }

        internal int StrokeWidth { get; private set; }

        internal Color StrokeColor { get; private set; }

        public override int IntrinsicWidth => _width;

        public override int IntrinsicHeight => _height;

        public void SetShape(ShapeType shape) => Shape = shape;

        public void SetCornerRadii(float[] radii) => CornerRadii = radii;

        public void SetColor(int argb) => Color = argb;

        public void SetStroke(int width, Color color)
        {
            StrokeWidth = width;
            StrokeColor = color;
        }

        public void SetSize(int width, int height)
        {
            _width = width;
            _height = height;
        }
    }

    public enum ShapeType
    {
        Rectangle = 0,
        Oval = 1
    }

    public partial class StateListDrawable : Drawable
    {
        internal readonly List<(int[] States, Drawable Drawable)> States = new List<(int[], Drawable)>();

        /// <summary>Adds the drawable for a state set; the first set a view's state matches is shown.</summary>
        public void AddState(int[] stateSet, Drawable drawable) => States.Add((stateSet, drawable));
    }

    public partial class LayerDrawable : Drawable
    {
        readonly Drawable[] _layers;
        readonly int[] _ids;

        public LayerDrawable(Drawable[] layers)
        {
            _layers = layers;
            _ids = new int[layers.Length];
        }

        internal LayerDrawable(params (int Id, Drawable Layer)[] layers) : this(layers.Select(l => l.Layer).ToArray())
        {
            _ids = layers.Select(l => l.Id).ToArray();
        }

        public Drawable FindDrawableByLayerId(int id)
        {
            int i = System.Array.IndexOf(_ids, id);
            return i < 0 ? null : _layers[i];
        }
    }
}
