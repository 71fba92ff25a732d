using System;
using System.IO;
using Android.App;
using Android.Content;

namespace fenlaRix.droid {
    /// <summary>
    /// Finds the storage folders of the application
    /// </summary>
    public static class AndroidStorageUtil {
        /// <summary>
        /// Application folder on the primary external storage, null when that storage is not available
        /// </summary>
        public static DirectoryInfo PrimaryExtDir(Context context) {
            Java.IO.File dir = context.GetExternalFilesDir(null);
            return dir == null ? null : new DirectoryInfo(dir.AbsolutePath);
        }

        /// <summary>
        /// Application folder on the internal storage
        /// </summary>
        public static DirectoryInfo InternalDir() {
            return new DirectoryInfo(Application.Context.FilesDir.AbsolutePath);
        }
    }
}
