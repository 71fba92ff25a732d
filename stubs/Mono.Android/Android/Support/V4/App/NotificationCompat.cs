// Stand-in for the support library's NotificationCompat: builds a Notification with title, text and tap intent.
using Android.App;
using Android.Content;

namespace Android.Support.V4.App
{
    public partial class NotificationCompat : Java.Lang.Object
    {
        public partial class Builder : Java.Lang.Object
        {
            readonly Notification _notification = new Notification();

            public Builder(Context context)
            {
            }

            /// <summary>
            /// The icon, sound and style are ignored here, while Android's builder applies them to
            /// the notification.
            /// </summary>
            public Builder SetSmallIcon(int icon) => this;
            public Builder SetSound(Android.Net.Uri sound) => this;
            public Builder SetStyle(Style style) => this;
            public Builder SetContentTitle(string title) { _notification.Title = title; return this; }
            public Builder SetContentText(string text) { _notification.Text = text; return this; }
            public Builder SetAutoCancel(bool autoCancel) { _notification.AutoCancel = autoCancel; return this; }
            public Builder SetContentIntent(PendingIntent intent) { _notification.ContentIntent = intent; return this; }
            public Notification Build() => _notification;
        }

        public abstract partial class Style : Java.Lang.Object
        {
        }

        public partial class BigTextStyle : Style
        {
            public BigTextStyle BigText(string text) => this;
        }
    }
}
