// Stand-in for Android's ProgressBar: progress from 0 to Max (or busy when indeterminate), drawn by layers with Android's background/progress ids.
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public partial class ProgressBar : View
    {
        int _progress;

        public ProgressBar(Context context) : base(context)
        {
        }

        public ProgressBar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Indeterminate = Attr(attrs, "indeterminate") != "false" && (attrs?.GetAttributeValue(null, "style") ?? "").IndexOf("Horizontal", System.StringComparison.OrdinalIgnoreCase) < 0;
        }

        internal int Max { get; set; } = 100;

        public int Progress
        {
            get => _progress;
            // The value is stored even while indeterminate, unlike Android, which ignores
            // setProgress in indeterminate mode.
            set => _progress = System.Math.Max(0, System.Math.Min(Max, value));
        }

        public bool Indeterminate { get; set; }

        public Drawable ProgressDrawable { get; set; } = new LayerDrawable(
            (Resource.Id.Background, new GradientDrawable()),
            (Resource.Id.SecondaryProgress, new GradientDrawable()),
            (Resource.Id.Progress, new GradientDrawable()));

        internal override string Describe() => Indeterminate && _progress == 0 ? "busy" : $"progress={_progress}/{Max}";
    }
}
