// Stand-in for Android's AssetManager: opens the app's assets (fenlaRix.droid/Assets, copied to the output).
using System;
using System.IO;

namespace Android.Content.Res
{
    public sealed partial class AssetManager : Java.Lang.Object
    {
        static AssetManager current;

        internal AssetManager()
        {
        }

        /// <summary>The app's assets (one app runs on the device).</summary>
        internal static AssetManager Current => current ?? (current = new AssetManager());

        internal static string Folder => Path.Combine(AppContext.BaseDirectory, "Assets");

        /// <summary>Opens the asset; a missing one throws Java's IOException, as on Android.</summary>
        public Stream Open(string fileName)
        {
            var path = Path.Combine(Folder, fileName);
            if (!File.Exists(path)) throw new Java.IO.IOException(fileName);
            return File.OpenRead(path);
        }
    }
}
