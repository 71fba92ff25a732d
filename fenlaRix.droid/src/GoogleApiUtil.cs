using Android.App;
using Android.Content;
using Android.Gms.Common;

namespace fenlaRix.droid
{
    /// <summary>
    /// Helper class to check availability of the Google Play app.
    /// </summary>
    public static class GoogleApiUtil
    {
        /// <summary>
        /// Error code shows up when the service is not present.
        /// Can be used for checking purposes.
        /// Value: 423.
        /// </summary>
        public const int PLAY_SERVICES_RESOLUTION_REQUEST = 423;

        /// <summary>
        /// Checks whether Google Play services are available on the device.
        /// </summary>
        /// <param name="context">Current Android context.</param>
        /// <param name="activity">Which activity should try to show a hint dialog if Google Play services are not available.</param>
        public static bool IsPlayServicesAvailable(Context context, Activity activity = null)
        {
            //Status available or not
            var resultCode = GoogleApiAvailability.Instance.IsGooglePlayServicesAvailable(context);
            // Success means a usable Google Play services version is present.
            if (resultCode == ConnectionResult.Success)
            {
                return true;
            }

            //Try to resolve error, show dialog
            if (activity != null && GoogleApiAvailability.Instance.IsUserResolvableError(resultCode))
            {
                // The request code comes back to the activity's result handler when the dialog
                // resolves the error.
                GoogleApiAvailability.Instance.GetErrorDialog(activity, resultCode, PLAY_SERVICES_RESOLUTION_REQUEST).Show();
            }
            else
            {
                // Logged when there is no activity or the error cannot be resolved by the user;
                // the method still returns false.
                LogUtil.Error($"{nameof(GoogleApiUtil)}.{nameof(GoogleApiUtil)}", $"Google Play Services: This device is not supported (ConnectionResult code: {resultCode}).");
            }

            return false;
        }
    }
}
