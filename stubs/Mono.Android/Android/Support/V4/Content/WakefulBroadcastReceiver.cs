// Stand-in for the support library's WakefulBroadcastReceiver: starts a service for a broadcast (no wake lock on this device).
using Android.Content;

namespace Android.Support.V4.Content
{
    public abstract partial class WakefulBroadcastReceiver : BroadcastReceiver
    {
        public static ComponentName StartWakefulService(Context context, Intent intent) => context.StartService(intent);

        public static bool CompleteWakefulIntent(Intent intent) => true;
    }
}
