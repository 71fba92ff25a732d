// Stand-in for Android's InputMethodManager: shows and hides the soft keyboard (here only its state is kept).
using Android.OS;

namespace Android.Views.InputMethods
{
    public partial class InputMethodManager : Java.Lang.Object
    {
        /// <summary>Whether the soft keyboard is up.</summary>
        internal static bool KeyboardShown { get; set; }

        internal InputMethodManager()
        {
        }

        public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags)
        {
            bool wasShown = KeyboardShown;
            KeyboardShown = false;
            return wasShown;
        }
    }

    public enum HideSoftInputFlags
    {
        None = 0
    }
}
