// Stand-in for Android's Handler: posts work to its looper (here always the UI looper), at once or after a delay.
using System;

namespace Android.OS
{
    public partial class Handler : Java.Lang.Object
    {
        readonly Looper _looper;

        public Handler(Looper looper)
        {
            _looper = looper;
        }

        public bool Post(Action action)
        {
            _looper.Post(action);
            return true;
        }

        public bool PostDelayed(Action action, long delayMillis)
        {
            _looper.Post(action, delayMillis);
            return true;
        }
    }
}
