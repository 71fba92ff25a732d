// Stand-in for Android's Service and IntentService: the device runs OnHandleIntent on a worker thread.
using Android.Content;

namespace Android.App
{
    public abstract partial class Service : Context
    {
        public override Java.Lang.Object GetSystemService(string name) => DeviceService(name) ?? base.GetSystemService(name);
    }

    public abstract partial class IntentService : Service
    {
        protected IntentService(string name)
        {
        }

        protected internal abstract void OnHandleIntent(Intent intent);
    }
}
