// Stand-in for Google Play services' availability check: the device always has a usable version.
namespace Android.Gms.Common
{
    public partial class ConnectionResult : Java.Lang.Object
    {
        public const int Success = 0;
    }

    public partial class GoogleApiAvailability : Java.Lang.Object
    {
        public static GoogleApiAvailability Instance { get; } = new GoogleApiAvailability();

        public int IsGooglePlayServicesAvailable(Content.Context context) => ConnectionResult.Success;

        public bool IsUserResolvableError(int errorCode) => false;

        public App.Dialog GetErrorDialog(App.Activity activity, int errorCode, int requestCode) => new App.Dialog(activity) { Title = "Google Play services error " + errorCode };
    }
}
