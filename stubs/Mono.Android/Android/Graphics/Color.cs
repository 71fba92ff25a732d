// Stand-in for Android's Color: an ARGB colour value with Android's parsing and arithmetic.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Android.Graphics
{
    public partial struct Color
    {
        static readonly Dictionary<string, uint> Names = new Dictionary<string, uint>(StringComparer.OrdinalIgnoreCase)
        {
            ["black"] = 0xFF000000, ["darkgray"] = 0xFF444444, ["gray"] = 0xFF888888, ["lightgray"] = 0xFFCCCCCC, ["white"] = 0xFFFFFFFF,
            ["red"] = 0xFFFF0000, ["green"] = 0xFF00FF00, ["blue"] = 0xFF0000FF, ["yellow"] = 0xFFFFFF00, ["cyan"] = 0xFF00FFFF,
            ["magenta"] = 0xFFFF00FF, ["aqua"] = 0xFF00FFFF, ["fuchsia"] = 0xFFFF00FF, ["darkgrey"] = 0xFF444444, ["grey"] = 0xFF888888,
            ["lightgrey"] = 0xFFCCCCCC, ["lime"] = 0xFF00FF00, ["maroon"] = 0xFF800000, ["navy"] = 0xFF000080, ["olive"] = 0xFF808000,
            ["purple"] = 0xFF800080, ["silver"] = 0xFFC0C0C0, ["teal"] = 0xFF008080,
        };

        int _argb;

        public Color(int argb)
        {
            _argb = argb;
        }

        public byte A
        {
            get => (byte)(_argb >> 24);
            set => _argb = (_argb & 0x00FFFFFF) | value << 24;
        }

        public static Color Transparent => new Color(0);

        public static Color Black => new Color(unchecked((int)0xFF000000));

        public static Color White => new Color(unchecked((int)0xFFFFFFFF));

        public static Color Gray => new Color(unchecked((int)0xFF808080));

        public static Color LightGray => new Color(unchecked((int)0xFFD3D3D3));

        public static Color MediumBlue => new Color(unchecked((int)0xFF0000CD));

        public int ToArgb() => _argb;

        /// <summary>#RRGGBB, #AARRGGBB or one of Android's colour names; anything else throws IllegalArgumentException, as on Android.</summary>
        public static Color ParseColor(string colorString)
        {
            if (colorString != null && colorString.StartsWith("#") && (colorString.Length == 7 || colorString.Length == 9)
                && uint.TryParse(colorString.Substring(1), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out var value))
                return new Color(unchecked((int)(colorString.Length == 7 ? value | 0xFF000000 : value)));
            if (colorString != null && Names.TryGetValue(colorString, out var named))
                return new Color(unchecked((int)named));
            // A null string also ends here with IllegalArgumentException, where Android's
            // parseColor fails with NullPointerException.
            throw new Java.Lang.IllegalArgumentException("Unknown color");
        }

        public static explicit operator int(Color color) => color._argb;

        public static bool operator ==(Color left, Color right) => left._argb == right._argb;

        public static bool operator !=(Color left, Color right) => left._argb != right._argb;

        public override bool Equals(object obj) => obj is Color other && other._argb == _argb;

        public override int GetHashCode() => _argb;

        public override string ToString() => "#" + _argb.ToString("X8");
    }
}
