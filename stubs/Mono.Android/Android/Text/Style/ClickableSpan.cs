// Stand-in for Android's ClickableSpan: a span of text that runs OnClick when the user taps it (links drawn underlined in the link colour).
using Android.Views;

namespace Android.Text.Style
{
    public abstract partial class ClickableSpan : Java.Lang.Object
    {
        public abstract void OnClick(View widget);

        public virtual void UpdateDrawState(TextPaint ds)
        {
            ds.UnderlineText = true;
        }
    }
}
