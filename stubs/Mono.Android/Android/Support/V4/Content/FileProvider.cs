// Stand-in for the support library's FileProvider: content URIs for files in the app's folders (content://<authority>/root<path>).
using Android.Content;

namespace Android.Support.V4.Content
{
    public partial class FileProvider : Java.Lang.Object
    {
        const string Root = "/root";

        public static Android.Net.Uri GetUriForFile(Context context, string authority, Java.IO.File file) => Android.Net.Uri.Parse("content://" + authority + Root + file.AbsolutePath);

        /// <summary>The file a content URI made here stands for (null for other URIs), as the camera app resolves it.</summary>
        internal static string PathOf(Android.Net.Uri uri) => uri?.Scheme == "content" && uri.Path.StartsWith(Root + "/") ? uri.Path.Substring(Root.Length) : null;
    }
}
