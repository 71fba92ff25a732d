using System;
using Java.Lang;
using Android.Graphics;
using fenlarix.shared.Entities;
using System.Text;


namespace fenlaRix.droid
{
    /// <summary>
    /// This class holds the event's colours as static state for the whole app. Each setter
    /// normalises the string through FixColor and updates the matching AsColor value, so the string
    /// and the Color always agree.
    /// </summary>
    public static class EventColors
    {
        public static void ParseFrom(EventView eventView)
        {
            C1 = eventView.APP_Color_C1;
            C2 = eventView.APP_Color_C2;
            C3 = eventView.APP_Color_C3;

            T1 = eventView.APP_Color_T1;
            T2 = eventView.APP_Color_T2;
            T3 = eventView.APP_Color_T3;
        }

        // Fix color strings so that the are acceptable by style resources and Color.parseColor(_colorStr)
        public static string FixColor(string colorString)
        {
            // Null, empty, or strings shorter than 3 characters give the fallback "#FFFF00FF"
            // without being parsed.
            if (string.IsNullOrEmpty(colorString) || colorString.Length < 3) return "#FFFF00FF";

            string _colorStr = colorString;
            try // try to Parse color string as it is
            {
                Color.ParseColor(_colorStr);
            }
            catch (Java.Lang.Exception) // if it fails, try a patch...
            {
                // 1) _colorStr is in format "000" or "00000000" instead of "#000" or "#00000000"
                // --> Insert hash-tag at very beginning of string
                if (colorString[0] != '#')
                {
                    _colorStr = "#" + colorString;
                }

                // 2) _colorStr is in format "#FFF" instead of "#FFFFFF"
                // --> 3-digit shorthand hex notation, convert to 6-digit notation
                if (colorString.Length == 4)
                {
                    var str = new System.Text.StringBuilder(7);
                    str.Append(colorString[0]).
                        Append(colorString[1]).Append(colorString[1]).
                        Append(colorString[2]).Append(colorString[2]).
                        Append(colorString[3]).Append(colorString[3]);

                    _colorStr = str.ToString();
                }

                // 4) _colorStr was in both wrong formats --> "000" instead of "#FFFFFF" and now it is "#000FFFFFF"
                // --> impossible now

                // Check, if now Color.parseColor(_colorStr) finally accepts it to avoid an infinity loop...
                try // check _colorStr
                {
                    // A string that still fails to parse falls back to "#FFFF00FF", so FixColor
                    // always returns a string that Color.ParseColor accepts.
                    Color.ParseColor(_colorStr);
                }
                catch (Java.Lang.Exception)// _colorStr string is again rejected by Color.parseColor(String colorString)
                {
                   
                    // Use Fallback color
                    return "#FFFF00FF";
                }
            }

            return _colorStr;
        }

        // Reduce string to either #FFF888 or #F37fF888
        public static string EnsureHexRgb(string colorString)
        {
            if (colorString.Length == 7)
                return colorString; // #FFF888
            if (colorString.Length == 9)
                return colorString.Remove(1, 2); //#FFF888 + #F3
            return "#00FFFF"; // unexpected color string length
        }

        public static Color CreateColor(string colorString)
        {
            // CreateColor does not throw for any input, because FixColor only returns strings that
            // were parsed successfully or the fallback.
            return Color.ParseColor(FixColor(colorString));
        }

        // Color S1 Primary
        private static string _c1 = "#FFFFFF"; // Public property _c1 to C1 - A string with 1-byte A-channel in hex notation (optional)
        /// <summary>
        /// These defaults apply until ParseFrom or a setter runs: C colours start white and T
        /// colours start black.
        /// </summary>
        public static Color C1AsColor { get; private set; } = Color.White; // Public property color-type C1 - an actual Android color
        public static string C1
        {
            get { return _c1; }
            set
            {
                _c1 = FixColor(value);
                C1AsColor = CreateColor(_c1);
            }
        }
        public static string C1HexRgb
        {
            get{return EnsureHexRgb(_c1);}

        }

        // Color S2 Primary Dark
        private static string _c2 = "#FFFFFF"; // Public property _c2 to C2
        public static Color C2AsColor { get; private set; } = Color.White; //C2
        public static string C2
        {
            get { return _c2; }

            set
            {
                _c2 = FixColor(value);
                C2AsColor = CreateColor(_c2);
            }
        }
        public static string C2HexRgb
        {
            get{return EnsureHexRgb(_c2);}

        }

        // Color C3 Primary Alternative
        private static string _c3 = "#FFFFFF"; // Public property _c3 to C3
        public static Color C3AsColor { get; private set; } = Color.White; // C3
        public static string C3
        {
            get { return _c3; }
            set
            {
                _c3 = FixColor(value);
                C3AsColor = CreateColor(_c3);
            }
        }
        public static string C3HexRgb
        {
            get { return EnsureHexRgb(_c3); }
        }

        // Color T1 Primary Contrast/Inverse
        private static string _t1 = "#000000"; // Public property _t1 to T1
        public static Color T1AsColor { get; private set; } = Color.Black; // T1
        public static string T1
        {
            get { return _t1; }
            set
            {
                _t1 = FixColor(value);
                T1AsColor = CreateColor(_t1);
            }
        }
        public static string T1HexRgb
        {
            get { return EnsureHexRgb(_t1); }
        }

        // Color T2 Primary Dark Contrast
        private static string _t2 = "#000000"; // Public property _t2 to T2
        public static Color T2AsColor { get; private set; } = Color.Black; // T2
        public static string T2
        {
            get { return _t2; }
            set
            {
                _t2 = FixColor(value);
                T2AsColor = CreateColor(_t2);
            }
        }
        public static string T2HexRgb
        {
            get { return EnsureHexRgb(_t2); }
        }

        // Color T3 Primary Alternative Contrast
        private static string _t3 = "#000000"; // Public property _t3 to T3
        public static Color T3AsColor { get; private set; } = Color.Black; // T3
        public static string T3
        {
            get { return _t3; }
            set
            {
                _t3 = FixColor(value);
                T3AsColor = CreateColor(_t3);
            }
        }
        public static string T3HexRgb
        {
            get { return EnsureHexRgb(_t3); }
        }

    }


}
