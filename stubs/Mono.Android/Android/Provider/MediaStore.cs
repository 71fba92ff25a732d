// Stand-in for Android's MediaStore and Settings: the camera actions and the system's notification sound.
namespace Android.Provider
{
    public static partial class MediaStore
    {
        public const string ActionImageCapture = "android.media.action.IMAGE_CAPTURE";
        public const string ActionVideoCapture = "android.media.action.VIDEO_CAPTURE";
        public const string ExtraOutput = "output";
    }

    public static partial class Settings
    {
        public static partial class System
        {
            public static Net.Uri DefaultNotificationUri { get; } = Net.Uri.Parse("content://settings/system/notification_sound");
        }
    }
}
