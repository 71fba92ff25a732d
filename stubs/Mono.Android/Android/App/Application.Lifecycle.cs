// Stand-in for Android's Application (app side): created by the device before any activity, told of every activity's lifecycle.
using System;
using System.Collections.Generic;
using Android.OS;

namespace Android.App
{
    public partial class Application
    {
        readonly List<IActivityLifecycleCallbacks> _callbacks = new List<IActivityLifecycleCallbacks>();

        /// <summary>
        /// Both arguments are ignored in this stub; Xamarin's constructor of this form wraps the
        /// given Java handle.
        /// </summary>
        public Application(IntPtr javaReference, Runtime.JniHandleOwnership transfer) : this()
        {
        }

        public virtual void OnCreate()
        {
        }

        public void RegisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback) => _callbacks.Add(callback);

        public override Java.Lang.Object GetSystemService(string name) => DeviceService(name) ?? base.GetSystemService(name);

        internal void Dispatch(Action<IActivityLifecycleCallbacks> call)
        {
            foreach (var c in _callbacks.ToArray()) call(c);
        }

        public partial interface IActivityLifecycleCallbacks
        {
            void OnActivityCreated(Activity activity, Bundle savedInstanceState);
            void OnActivityStarted(Activity activity);
            void OnActivityResumed(Activity activity);
            void OnActivityPaused(Activity activity);
            void OnActivityStopped(Activity activity);
            void OnActivitySaveInstanceState(Activity activity, Bundle outState);
            void OnActivityDestroyed(Activity activity);
        }
    }
}
