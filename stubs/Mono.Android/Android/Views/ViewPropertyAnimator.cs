// Stand-in for Android's ViewPropertyAnimator: animates a view's alpha; without frames to draw, the end value is set when started.
namespace Android.Views
{
    public partial class ViewPropertyAnimator : Java.Lang.Object
    {
        readonly View _view;
        float? _alpha;

        internal ViewPropertyAnimator(View view)
        {
            _view = view;
        }

        public long Duration { get; private set; } = 300;

        public ViewPropertyAnimator Alpha(float value)
        {
            _alpha = value;
            return this;
        }

        public ViewPropertyAnimator SetDuration(long duration)
        {
            Duration = duration;
            return this;
        }

        public void Start()
        {
            if (_alpha.HasValue) _view.Alpha = _alpha.Value;
            _alpha = null;
        }
    }
}
