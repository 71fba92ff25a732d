// Stand-in for Android's Context (app side): package, preferences, system services, starting activities and services.
using Android.App;

namespace Android.Content
{
    public abstract partial class Context
    {
        public const string NotificationService = "notification";
        public const string InputMethodService = "input_method";

        public virtual Context ApplicationContext => Application.Context;

        public virtual string PackageName => Device.Package;

        public virtual PM.PackageManager PackageManager => new PM.PackageManager();

        public virtual PM.ApplicationInfo ApplicationInfo => new PM.ApplicationInfo();

        public virtual Res.Resources Resources => Res.Resources.Current;

        public virtual Res.AssetManager Assets => Res.AssetManager.Current;

        /// <summary>
        /// The mode is ignored in this stub; on Android, MultiProcess makes a preferences instance
        /// that is already loaded check the file on disk again.
        /// </summary>
        public virtual ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) => SharedPreferencesFile.Get(name);

        public virtual void StartActivity(Intent intent) => Device.StartActivity(this, intent, -1);

        public virtual ComponentName StartService(Intent service) => Device.StartService(service);

        /// <summary>The device's services beyond connectivity (notifications, input method); used by the contexts' GetSystemService.</summary>
        internal Java.Lang.Object DeviceService(string name)
        {
            switch (name)
            {
                case NotificationService: return new NotificationManager();
                case InputMethodService: return new Views.InputMethods.InputMethodManager();
                default: return null;
            }
        }
    }
}
