/*
 * Loads bitmaps from the app's bundled assets under a fixed folder prefix. It returns null for a
 * missing asset manager, an empty path, or when opening the file fails; a failed open is logged.
 */
using Android.Content.Res;
using Android.Graphics;
using Java.IO;
using System.IO;



namespace fenlaRix.droid
{
    public static class AssetUtil
    {
        #region Properties

        /// <summary>
        /// Prefix for every asset path; the trailing slash is part of the value.
        /// </summary>
        public static string DefaultAssetFolder
        {
            get { return "CustomerContent/"; }
        }

        #endregion


        #region Member Functions

        #region Public

        public static Bitmap LoadBitmap(AssetManager assetManager, string filePath)
        {
            if (assetManager == null)
            {
                return null;
            }

            if (string.IsNullOrEmpty(filePath))
            {
                return null;
            }

            // For example, "logo.png" becomes "CustomerContent/logo.png"; a rooted filePath
            // replaces the prefix under Path.Combine rules.
            string path = System.IO.Path.Combine(DefaultAssetFolder, filePath);

            try
            {
                // Only IOException from opening the asset is caught; DecodeStream itself can
                // return null for data that is not an image.
                return BitmapFactory.DecodeStream(assetManager.Open(path));
            }
            catch (Java.IO.IOException exc)
            {
                LogUtil.Error(nameof(AssetUtil), $"Asset file \"{path}\" not found: ", exc);
            }

            return null;
        }

        #endregion

        #endregion
    }
}
