// Stand-in for Android's Resources: the device's screen and configuration, and the app's drawables, colours and dimensions (Resources/ copied to the output).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;

namespace Android.Content.Res
{
    public partial class Resources : Java.Lang.Object
    {
        static Resources current;
        Dictionary<string, string> colors;

        internal Resources()
        {
        }

        /// <summary>The app's resources (one app runs on the device).</summary>
        internal static Resources Current => current ?? (current = new Resources());

        internal static string Folder => Path.Combine(AppContext.BaseDirectory, "Resources");

        public DisplayMetrics DisplayMetrics { get; } = new DisplayMetrics();

        public Configuration Configuration { get; } = new Configuration();

        public Drawable GetDrawable(int id) => LoadDrawable(id) ?? throw new InvalidOperationException($"Drawable resource 0x{id:x8} not found under {Folder}.");

        /// <summary>The id of a resource given as "package:type/name" or by name with a default type and package; 0 when there is none.</summary>
        public int GetIdentifier(string name, string defType, string defPackage)
        {
            string package = defPackage, type = defType;
            int colon = name.IndexOf(':');
            if (colon >= 0)
            {
                package = name.Substring(0, colon);
                name = name.Substring(colon + 1);
            }
            int slash = name.IndexOf('/');
            if (slash >= 0)
            {
                type = name.Substring(0, slash);
                name = name.Substring(slash + 1);
            }
            return type == null ? 0 : ResourceNames.Value(package == "android", type, name);
        }

        /// <summary>The drawable: a bitmap file, or for an XML drawable an object of the kind its root element names; null when missing.</summary>
        internal Drawable LoadDrawable(int id)
        {
            var name = ResourceNames.Name("Drawable", id);
            var file = name == null ? null : FindFile("drawable", name, ".png", ".jpg", ".jpeg", ".xml");
            if (file == null) return null;
            if (!file.EndsWith(".xml", StringComparison.OrdinalIgnoreCase)) return new BitmapDrawable(BitmapFactory.DecodeFile(file));
            switch (XDocument.Load(file).Root.Name.LocalName)
            {
                case "selector": return new StateListDrawable();
                case "layer-list": return new LayerDrawable(new Drawable[0]);
                case "bitmap": return new BitmapDrawable(null);
                default: return new GradientDrawable();
            }
        }

        /// <summary>A drawable as a layout attribute gives it: #colour, @color/name or @drawable/name.</summary>
        internal Drawable LoadDrawable(string value)
        {
            if (value.StartsWith("#")) return new ColorDrawable(Color.ParseColor(value));
            if (value.StartsWith("@color/")) return new ColorDrawable(Color.ParseColor(ColorValue(value.Substring(7))));
            return LoadDrawable(ResourceNames.Reference(value));
        }

        string ColorValue(string name)
        {
            if (colors == null)
            {
                var files = Directory.Exists(Folder) ? Directory.GetFiles(Folder, "*.xml", SearchOption.AllDirectories).Where(f => Path.GetFileName(Path.GetDirectoryName(f)).StartsWith("values")) : new string[0];
                colors = files.SelectMany(f => XDocument.Load(f).Root.Elements("color")).GroupBy(e => (string)e.Attribute("name")).ToDictionary(g => g.Key, g => g.First().Value.Trim());
            }
            return colors.TryGetValue(name, out var value) ? value : throw new InvalidOperationException("Colour resource " + name + " not found.");
        }

        /// <summary>A layout size in pixels: match_parent (-1), wrap_content (-2), or a number in dp, sp or px.</summary>
        internal int Dimension(string value)
        {
            if (value == "match_parent" || value == "fill_parent") return Android.Views.ViewGroup.LayoutParams.MatchParent;
            var m = value == null ? null : Regex.Match(value, @"^(-?[\d.]+)(dp|dip|sp|px)?$");
            if (m == null || !m.Success) return Android.Views.ViewGroup.LayoutParams.WrapContent;
            float number = float.Parse(m.Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture);
            float scale = m.Groups[2].Value == "sp" ? DisplayMetrics.ScaledDensity : m.Groups[2].Value.StartsWith("d") ? DisplayMetrics.Density : 1;
            return (int)Math.Round(number * scale);
        }

        /// <summary>The resource file (any folder of the kind, e.g. drawable-hdpi) whose name matches, case ignored as Android's tools lower-case file names.</summary>
        internal string FindFile(string kind, string name, params string[] extensions)
        {
            if (!Directory.Exists(Folder)) return null;
            return Directory.GetDirectories(Folder).Where(d => Path.GetFileName(d) == kind || Path.GetFileName(d).StartsWith(kind + "-")).OrderBy(d => d.Length)
                .SelectMany(Directory.GetFiles)
                .FirstOrDefault(f => string.Equals(Path.GetFileNameWithoutExtension(f), name, StringComparison.OrdinalIgnoreCase) && extensions.Contains(Path.GetExtension(f).ToLowerInvariant()));
        }
    }

    public partial class Configuration : Java.Lang.Object
    {
        public Orientation Orientation { get; set; } = Orientation.Portrait;
    }

    public enum Orientation
    {
        Undefined = 0,
        Portrait = 1,
        Landscape = 2,
        Square = 3
    }
}
