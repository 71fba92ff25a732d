// Stand-in for Android's Build: the device reports API level 23 (Android 6.0).
namespace Android.OS
{
    public enum BuildVersionCodes
    {
        M = 23
    }

    public static partial class Build
    {
        public static partial class VERSION
        {
            public static BuildVersionCodes SdkInt => BuildVersionCodes.M;
        }
    }
}
