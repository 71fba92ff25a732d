// Stand-in for the push SDK's in-app banner on the device: the message the app hands to the SDK's Java side for the top activity shows on the screen.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Runtime;

namespace Android.App
{
    public static partial class Device
    {
        static IntPtr _banner;
        static DateTime _bannerUntil;

        /// <summary>
        /// The in-app message last shown through UAirship's InAppMessageManager (its alert and click actions), for its duration
        /// while the activity it was shown on stays on top; once another screen is seen, it is gone.
        /// </summary>
        static string Banner()
        {
            var airship = JavaSide.Class("com/elnonix/UAirship").Shared;
            if (airship == null || !(JavaSide.Value(airship.Handle, "inAppMessageManager") is IntPtr manager)
                || !(JavaSide.Value(manager, "pendingMessage") is IntPtr message) || !(JavaSide.Value(manager, "activity") is IntPtr shownOn)) return null;
            if (message != _banner) (_banner, _bannerUntil) = (message, DateTime.UtcNow.AddMilliseconds(JavaSide.Value(message, "duration") as long? ?? 0));
            if (JavaSide.Get(shownOn)?.Peer != Top) _bannerUntil = DateTime.MinValue;
            if (DateTime.UtcNow >= _bannerUntil) return null;
            var actions = JavaSide.Value(message, "clickActionValues") as Dictionary<object, object> ?? new Dictionary<object, object>();
            return JavaSide.Value(message, "alert") + string.Concat(actions.Select(a => $" [{a.Key}: {(a.Value is IntPtr v ? JavaSide.Value(v, "string") : a.Value)}]"));
        }
    }
}
