// Stand-in for Android's Activity: one screen with its content view; the device's activity manager drives its lifecycle.
using System;
using Android.Content;
using Android.OS;
using Android.Views;

namespace Android.App
{
    public partial class Activity : Context
    {
        internal enum States { New, Created, Started, Resumed, Paused, Stopped, Destroyed }

        internal States State;
        internal View ContentView;
        internal Activity ResultTo;
        internal int RequestCode = -1;
        internal Result ResultCode = Result.Canceled;
        internal Intent ResultData;
        internal Action PendingResult;

        public Intent Intent { get; set; }

        public Application Application => Application.Context as Application;

        public bool IsFinishing { get; internal set; }

        /// <summary>
        /// This stub only stores the requested orientation, whereas Android rotates or locks the
        /// screen to the orientation set.
        /// </summary>
        public Content.PM.ScreenOrientation RequestedOrientation { get; set; }

        public LayoutInflater LayoutInflater => LayoutInflater.From(this);

        /// <summary>The focused view of the content, else the content itself (this window always has focus).</summary>
        public View CurrentFocus => ContentView?.FindFocus() ?? ContentView;

        public override Java.Lang.Object GetSystemService(string name) => DeviceService(name) ?? base.GetSystemService(name);

        void Tell(Action<Application.IActivityLifecycleCallbacks> call)
        {
            if (!(this is Device.OtherApp)) Application?.Dispatch(call);
        }

        protected internal virtual void OnCreate(Bundle savedInstanceState) => Tell(c => c.OnActivityCreated(this, savedInstanceState));

        protected internal virtual void OnStart() => Tell(c => c.OnActivityStarted(this));

        protected internal virtual void OnRestart()
        {
        }

        protected internal virtual void OnResume() => Tell(c => c.OnActivityResumed(this));

        protected internal virtual void OnPause() => Tell(c => c.OnActivityPaused(this));

        protected internal virtual void OnStop() => Tell(c => c.OnActivityStopped(this));

        protected internal virtual void OnDestroy() => Tell(c => c.OnActivityDestroyed(this));

        protected internal virtual void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
        }

        public virtual void OnBackPressed() => Finish();

        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;

        public virtual void SetContentView(int layoutResID) => SetContentView(LayoutInflater.Inflate(layoutResID, null));

        public virtual void SetContentView(View view) => ContentView = view;

        public View FindViewById(int id) => ContentView?.FindViewById(id);

        public T FindViewById<T>(int id) where T : View => ContentView?.FindViewById<T>(id);

        public void StartActivityForResult(Intent intent, int requestCode) => Device.StartActivity(this, intent, requestCode);

        /// <summary>
        /// This stub ignores both animation ids, whereas Android plays the given enter and exit
        /// animations for the next activity transition.
        /// </summary>
        public void OverridePendingTransition(int enterAnim, int exitAnim)
        {
        }

        public void SetResult(Result resultCode) => SetResult(resultCode, null);

        public void SetResult(Result resultCode, Intent data)
        {
            ResultCode = resultCode;
            ResultData = data;
        }

        /// <summary>Closes the activity: the device removes it from the back stack after the current work.</summary>
        public virtual void Finish()
        {
            if (IsFinishing) return;
            IsFinishing = true;
            Device.Finish(this);
        }

        public void RunOnUiThread(Action action)
        {
            if (Looper.MainLooper.IsCurrent) action();
            else Looper.MainLooper.Post(action);
        }
    }
}
