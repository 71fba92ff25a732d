// Stand-in for Android's Context: the app's handle on the device; its folders lie in the device data folder.
using System.IO;

namespace Android.Content
{
    public abstract partial class Context : Java.Lang.Object
    {
        public const string ConnectivityService = "connectivity";

        /// <summary>
        /// The device data folder that holds every folder a context hands out; set by the device
        /// (console or test), not by the app.
        /// </summary>
        public static string DataFolder { get; set; } = Path.Combine(Path.GetTempPath(), "fenlarix-device");

        /// <summary>The app's internal files folder, created when missing.</summary>
        public virtual Java.IO.File FilesDir => Folder("files");

        /// <summary>The app's folder on the primary external storage, created when missing.</summary>
        public virtual Java.IO.File GetExternalFilesDir(string type) => Folder(Path.Combine("external", "files", type ?? ""));

        public virtual Java.Lang.Object GetSystemService(string name) => name == ConnectivityService ? new Net.ConnectivityManager() : DeviceService(name);

        static Java.IO.File Folder(string relative)
        {
            return new Java.IO.File(Directory.CreateDirectory(Path.Combine(DataFolder, relative)).FullName);
        }
    }
}
