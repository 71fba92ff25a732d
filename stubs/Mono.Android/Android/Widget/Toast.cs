// Stand-in for Android's Toast: the device shows the last toast on its text screen until the next input.
using Android.Content;

namespace Android.Widget
{
    public enum ToastLength
    {
        Short = 0,
        Long = 1
    }

    public partial class Toast : Java.Lang.Object
    {
        readonly string _text;

        Toast(string text)
        {
            _text = text;
        }

        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(text);

        public void Show() => Android.App.Device.Toast = _text;
    }
}
