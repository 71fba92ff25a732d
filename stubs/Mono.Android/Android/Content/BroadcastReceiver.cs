// Stand-in for Android's BroadcastReceiver: the device hands it broadcast intents (pushes) that match its filter.
namespace Android.Content
{
    public abstract partial class BroadcastReceiver : Java.Lang.Object
    {
        public App.Result ResultCode { get; set; }

        public abstract void OnReceive(Context context, Intent intent);
    }
}
