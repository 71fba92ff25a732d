using System;
using Android.Graphics;
using Android.Text;
using Android.Text.Style;
using Android.Views;

namespace fenlaRix.droid
{
    /// <summary>
    /// Clickable span drawn in the given colour without the link underline.
    /// </summary>
    public class NoUnderlineClickableSpan : ClickableSpan
    {
        private readonly Color _color;

        public event Action<View> Click;

        public NoUnderlineClickableSpan(Color color)
        {
            _color = color;
        }

        public override void OnClick(View widget)
        {
            // With no handler attached, a tap does nothing.
            Click?.Invoke(widget);
        }

        public override void UpdateDrawState(TextPaint ds)
        {
            // The base drawing state is not applied, so only this colour and the removed underline
            // take effect.
            ds.Color = _color;
            ds.UnderlineText = false;
        }
    }
}
