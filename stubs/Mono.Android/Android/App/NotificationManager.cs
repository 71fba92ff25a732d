// Stand-in for Android's notifications: NotificationManager posts to the device's notification list; a tap sends the PendingIntent.
using System;
using System.Collections.Generic;
using Android.Content;

namespace Android.App
{
    public partial class Notification : Java.Lang.Object
    {
        internal string Title;
        internal string Text;
        internal bool AutoCancel;
        internal PendingIntent ContentIntent;
    }

    public partial class NotificationManager : Java.Lang.Object
    {
        internal NotificationManager()
        {
        }

        public void Notify(int id, Notification notification) => Device.Post(() => Device.Notifications[id] = notification);
    }

    [Flags]
    public enum PendingIntentFlags
    {
        UpdateCurrent = 0x08000000
    }

    /// <summary>Intents to start later on the app's behalf; a task stack's intents replace the back stack.</summary>
    public partial class PendingIntent : Java.Lang.Object
    {
        internal readonly Intent[] Intents;

        internal PendingIntent(Intent[] intents)
        {
            Intents = intents;
        }
    }

    public partial class TaskStackBuilder : Java.Lang.Object
    {
        readonly List<Intent> _intents = new List<Intent>();

        public static TaskStackBuilder Create(Context context) => new TaskStackBuilder();

        public TaskStackBuilder AddNextIntent(Intent nextIntent)
        {
            _intents.Add(nextIntent);
            return this;
        }

        public PendingIntent GetPendingIntent(int requestCode, PendingIntentFlags flags) => new PendingIntent(_intents.ToArray());
    }
}
