using Android.App;
using Android.OS;

namespace fenlaRix.droid
{
    /// <summary>
    /// Tracks the activity in the foreground. RunningActivity is null while the app is in the
    /// background, which GcmIntentService reads to decide whether to post a notification.
    /// </summary>
    public class AppActivitiesLifecycle : Java.Lang.Object, Application.IActivityLifecycleCallbacks
    {
        public Activity RunningActivity { get; private set; }

        public void OnActivityResumed(Activity activity)
        {
            RunningActivity = activity;
        }

        /// <summary>
        /// Cleared only when the paused activity is the tracked one; the next one's resume sets it
        /// again.
        /// </summary>
        public void OnActivityPaused(Activity activity)
        {
            if (RunningActivity == activity)
            {
                RunningActivity = null;
            }
        }

        public void OnActivityCreated(Activity activity, Bundle savedInstanceState) { }

        public void OnActivityStarted(Activity activity) { }

        public void OnActivityStopped(Activity activity) { }

        public void OnActivitySaveInstanceState(Activity activity, Bundle outState) { }

        public void OnActivityDestroyed(Activity activity) { }
    }
}
