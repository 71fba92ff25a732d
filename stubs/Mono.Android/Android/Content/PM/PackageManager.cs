// Stand-in for Android's PackageManager: the app's package info and which component would handle an intent.
namespace Android.Content.PM
{
    public enum ScreenOrientation
    {
        Landscape = 0,
        Portrait = 1,
        SensorPortrait = 7,
        FullSensor = 10
    }

    public enum PackageInfoFlags
    {
    }

    public partial class PackageManager : Java.Lang.Object
    {
        /// <summary>
        /// Any package name gets an info here, carrying the device's version name; Android throws
        /// NameNotFoundException for a package that is not installed.
        /// </summary>
        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags) => new PackageInfo { PackageName = packageName, VersionName = App.Device.VersionName };

        public ResolveInfo ResolveActivity(Intent intent, PackageInfoFlags flags) => App.Device.Resolve(intent) == null ? null : new ResolveInfo();
    }

    public partial class PackageInfo : Java.Lang.Object
    {
        public string PackageName { get; set; }

        public string VersionName { get; set; }
    }

    public partial class ResolveInfo : Java.Lang.Object
    {
    }

    public partial class ApplicationInfo : Java.Lang.Object
    {
        public int Icon { get; set; }
    }
}
