/*
 * Reads the current screen size in pixels from the application's display metrics.
 */
using System;
using Android.App;
using Android.Content.Res;
using Android.Runtime;
using Android.Util;

namespace fenlaRix.droid
{
    public class DeviceInfo
    {
        public int Width { get { return Application.Context.Resources.DisplayMetrics.WidthPixels;  } }
        public int Height { get { return Application.Context.Resources.DisplayMetrics.HeightPixels; } }
        /// <summary>
        /// Height over width, rounded to one decimal: 1920 by 1080 gives 1.777…, so 1.8.
        /// </summary>
        public float AspectRatio { get { return (float)Math.Round((double)Height / (double)Width, 1); } }
    }
}
