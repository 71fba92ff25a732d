/*
 * Static, app-wide settings for one conference: backend addresses, feature switches, update
 * intervals, push and analytics keys, default colors and fonts, and a fallback app user. Nested
 * static classes group related settings. const and readonly members are fixed once the type
 * initializes, while plain static fields can be reassigned at runtime. GenericService and config
 * read BackendURL, API_URL, AuthenticationMode and DefaultAppUser from here to build requests and
 * credentials.
 */
using fenlarix.shared;
using fenlarix.shared.Entities;

namespace fenlarix.shared
{
    public static class AppThemeProperties
    {
        public static class CurrentConference
        {
            /// <summary>
            /// Being const, EVENT_ID is copied into each referencing assembly at compile time, so a
            /// new value reaches those callers only after they are rebuilt.
            /// </summary>
            public const string EVENT_ID = "";
            public const string APP_BAR_LABEL_ANDROID = "AO-Gesamttagung";

            /// <summary>
            /// Read once when the class initializes: the FENLARIX_BACKEND_URL environment variable
            /// if set, otherwise the built-in address. ForgotPasswordPath appends a relative path
            /// directly, so the value needs its trailing slash.
            /// </summary>
            public static readonly string BackendURL = System.Environment.GetEnvironmentVariable("FENLARIX_BACKEND_URL") ?? "https://backend.example/";
            /// <summary>
            /// ConnectURL is fixed and ignores the environment override.
            /// </summary>
            public static readonly string ConnectURL = "https://backend.example/";
            /// <summary>
            /// Built from BackendURL during the same type initialization, so it also follows the
            /// environment override.
            /// </summary>
            public static readonly string ForgotPasswordPath = BackendURL + "frontend/Account/ResetPassword?mobile=true";
            public static readonly string ConferenceName = "SampleConference";
            public static readonly string Password = "";

            public static readonly string GoogleAnalyticsID = "";
            /// <summary>
            /// GenericService.CurrentAppUser accepts a non-null new user only while this is true;
            /// when false, every non-null assignment is ignored.
            /// </summary>
            public static readonly bool AuthenticationMode = true;
            public static readonly string API_URL = "/api/";

            /// <summary>
            /// Both are in milliseconds: 120000 is two minutes and 20000 is twenty seconds.
            /// </summary>
            public static readonly double UpdateIntervalMS = 120000;
            public static readonly double MinUpdateIntervalMS = 20000;

            public static EventLanguage Language = EventLanguage.German;

            /// <summary>
            /// Unlike the readonly members, these plain static fields can be reassigned at runtime,
            /// and the new value is seen by all readers.
            /// </summary>
            public static bool DocumentExportAllowed = true;
            public static bool ShowSpeakerPicturesInAgenda = true;

            public static bool OpenEmailApplicationOnEmailClick = true;

            public static readonly bool UrlContainsClientIdInteractiveQandA = true;

            public static bool ChatEnabled = true;
            public static bool ForgotPasswordEnabled = true;
            public static bool IntroSlidesAndRegistrationEnabled = false;
            public static bool UploadProfilePictureEnabled = true;

            public static bool ShowEventlistMenuButton = true;
            public static bool ShowEventlistFeedbackButton = false;

            public static readonly string ImpressumFileName = "SampleConferenceImpressum.html";
            public static readonly string DataSecurityFileName = "SampleConferenceDatenschutz.html";

            public static readonly bool iPadVersionEnabled = true;
            public static readonly bool ShowDocumentsInEventMenu = false;

            /// <summary>
            /// GenericService starts from a copy of these credentials. Whenever the current user's
            /// Email equals this Email, it sends this Password unchanged; for any other user it
            /// decrypts the stored password instead.
            /// </summary>
            public static AppUserView DefaultAppUser = new AppUserView{
                Email = "app@events.example",
                Password = "<DEFAULT_APP_PASSWORD>"
            };

            public static class Push
            {
                public static bool Active = true;

                public static readonly string UADevelopmentKey = "";
                public static readonly string UADevelopmentSecret = "";

                public static string UAProductionKey = "<UA_PRODUCTION_KEY>";
                public static string UAProductionSecret = "<UA_PRODUCTION_SECRET>";

                public static string AndroidSenderID = "<ANDROID_SENDER_ID>";

                public static string PubnubPublishKey = "<PUBNUB_PUBLISH_KEY>";
                public static string PubnubSubscriptionKey = "<PUBNUB_SUBSCRIBE_KEY>";
            }

            public static class XamarinInsights
            {
                public static readonly string ID_iOS = "<XAMARIN_INSIGHTS_ID>";
                /// <summary>
                /// Android reuses the iOS identifier.
                /// </summary>
                public static readonly string ID_Android = ID_iOS;
            }

            public static class AppCenter
            {
                public static string ID_iOS = "<APPCENTER_IOS_ID>";
                public static string ID_Android = "<APPCENTER_ANDROID_ID>";
            }

            public static class Color
            {
                public static string BackgroundImageFilename = "SampleConference/background_new.png";
                public static string CustomerLogoImageFilename = "SampleConference/logo_transparent.png";

                /// <summary>
                /// Colors are six-digit hex strings without a leading '#', while the Font colors
                /// below include it.
                /// </summary>
                public static string C1 = "009B31";
                public static string C2 = "ffffff";
                public static string C3 = "009B31";

                public static string T1 = "ffffff";
                public static string T2 = "009B31";
                public static string T3 = "ffffff";
            }

            public static class Font
            {
                public static readonly float HeadlineFontSize = 20f;
                public static readonly float HeadlineFontSize_iPad = 28f;

                public static readonly string TitleFontFamily = "Georgia-Italic";
                public static readonly float TitleFontSize = 20f;
                public static readonly float TitleFontSize_iPad = 16f;
                public static readonly float TitleFontSize_android = 20f;
                public static readonly string TitleFontSyle = "Bold";
                public static readonly string TitleFontColorHexValue = "#FFFFFF";

                public static readonly string SubTitleFontFamily = "Arial";
                public static readonly float SubTitleFontSize = 14f;
                public static readonly float SubTitleFontSize_iPad = 16f;
                public static readonly float SubTitleFontSize_android = 14f;
                public static readonly string SubTitleFontStyle = "Simple"; 
                public static readonly string SubTitleFontColorHexValue = "#FFFFFF";
            }

            public static class Facebook
            {
                public static readonly string AppID = "";
                public static readonly string AppName = "";
            }
        }
    }
}
