// Stand-in for Android's Typeface: a font read from the app's assets, with its style.
using Android.Content.Res;

namespace Android.Graphics
{
    public partial class Typeface : Java.Lang.Object
    {
        internal Typeface(string name, TypefaceStyle style)
        {
            Name = name;
            Style = style;
        }

        /// <summary>The font's asset path.</summary>
        internal string Name { get; }

        public TypefaceStyle Style { get; }

        public bool IsItalic => (Style & TypefaceStyle.Italic) != 0;

        /// <summary>Reads the font asset; a missing one throws (Java's IOException), as on Android.</summary>
        public static Typeface CreateFromAsset(AssetManager mgr, string path)
        {
            mgr.Open(path).Dispose();
            return new Typeface(path, TypefaceStyle.Normal);
        }
    }

    public enum TypefaceStyle
    {
        Normal = 0,
        Bold = 1,
        Italic = 2,
        BoldItalic = 3
    }
}
