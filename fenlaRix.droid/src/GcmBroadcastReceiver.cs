/*
 * Receives push-message broadcasts and acts only on intents that GcmIntentService recognises as
 * chat messages. It retargets each such intent to that service and starts it as a wakeful service,
 * so the device stays awake while the service launches.
 */
using Android.App;
using Android.Content;
using Android.Support.V4.Content;
using Android.Util;

namespace fenlaRix.droid
{
	[BroadcastReceiver(Name = "de.fenvilia.fenlaRix.droid.GcmBroadcastReceiver")]
	[IntentFilter(new[] { "com.google.android.c2dm.intent.RECEIVE" }, Categories = new[] { "@PACKAGE_NAME@" })]
	public class GcmBroadcastReceiver : WakefulBroadcastReceiver
	{
		public override void OnReceive(Context context, Intent intent)
		{
			if (GcmIntentService.IsChatMessageIntent (intent)) {

				ComponentName component = new ComponentName (context.PackageName, Java.Lang.Class.FromType (typeof(GcmIntentService)).Name);

				// Start the service, keeping the device awake while it is launching.
				StartWakefulService (context, (intent.SetComponent (component)));

				ResultCode = Android.App.Result.Ok;
			}
		}		
	}
}
