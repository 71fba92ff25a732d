// Stand-in for Android's DisplayMetrics: the screen of the device (720 x 1280 pixels at density 2, a common phone).
namespace Android.Util
{
    public partial class DisplayMetrics : Java.Lang.Object
    {
        public float Density { get; set; } = 2f;

        public float ScaledDensity { get; set; } = 2f;

        public int WidthPixels { get; set; } = 720;

        public int HeightPixels { get; set; } = 1280;
    }
}
