using System;
using System.IO;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using fenlarix.shared.Entities;

namespace fenlaRix.droid {
    /// <summary>
    /// Provides helper functions to access files on Android
    /// </summary>
    public static class AndroidStorage {
        /// <summary>
        /// Build a file name from name parameter and Url extension
        /// </summary>
        public static String BuildFileName(String name, String url) {
            // Fast check
            if (name == null || url == null)
                return "";
            return name + Path.GetExtension(url);
        }

        /// <summary>
        /// Root directory path for the application's data
        /// </summary>
        public static String RootPathAppData(Context context) {
            if (context == null)
                throw new ArgumentNullException("context");
            // Prefers the primary external directory. The internal directory is used only when
            // PrimaryExtDir returns null.
            return (AndroidStorageUtil.PrimaryExtDir(context) ?? AndroidStorageUtil.InternalDir()).FullName;
        }

        /// <summary>
        /// Root directory path for a given category
        /// </summary>
        public static String RootCategoryPath(Context context, String categoryName) {
            if (context == null)
                throw new ArgumentNullException("context");
            // Path.Combine throws ArgumentNullException when categoryName is null.
            return Path.Combine(RootPathAppData(context), categoryName);
        }

        /// <summary>
        /// Root file path for a given category and file
        /// </summary>
        public static String RootFilePath(Context context, String categoryName, String fileName) {
            if (context == null)
                throw new ArgumentNullException("context");
            return Path.Combine(RootCategoryPath(context, categoryName), fileName);
        }

        /// <summary>
        /// Event directory path for all events
        /// </summary>
        public static String EventsPathAll(Context context) {
            if (context == null)
                throw new ArgumentNullException("context");
            // All per-event folders live under "<root>/Events".
            return RootCategoryPath(context, "Events");
        }

        /// <summary>
        /// Event directory path for the specified event
        /// </summary>
        public static String EventPath(Context context, String eventId) {
            if (context == null)
                throw new ArgumentNullException("context");
            // For example, event id "42" gives "<root>/Events/42".
            return Path.Combine(EventsPathAll(context), eventId);
        }

        /// <summary>
        /// Event category directory path for the specified event and category
        /// </summary>
        public static String EventCategoryPath(Context context, String eventId, String categoryName) {
            if (context == null)
                throw new ArgumentNullException("context");
            // A null or empty event id puts the category directly under the root instead of an
            // event folder. For example, "<root>/ExhibitorView" instead of
            // "<root>/Events/42/ExhibitorView".
            if (!String.IsNullOrEmpty(eventId))
                return Path.Combine(EventPath(context, eventId), categoryName);
            return RootCategoryPath(context, categoryName);
        }

        /// <summary>
        /// Event category file path to the specified file within given event and category
        /// </summary>
        public static String EventFilePath(Context context, String eventId, String categoryName, String fileName) {
            if (context == null)
                throw new ArgumentNullException("context");
            return Path.Combine(EventCategoryPath(context, eventId, categoryName), fileName);
        }

        /// <summary>
        /// File path for the EventView asset
        /// </summary>
        public static String ImagePathBackground(Context context, EventView eventView) {
            // Returns "" when there is nothing to load, so callers must treat "" as no image. The
            // file is named after the event id, so each event has one background.
            if (eventView == null || String.IsNullOrEmpty(eventView.APP_Background_Image))
                return "";
            return EventFilePath(context, "" + eventView.id, "EventView", BuildFileName("" + eventView.id, eventView.APP_Background_Image));
        }

        /// <summary>
        /// File path for the EventView asset
        /// </summary>
        public static String ImagePathLogo(Context context, EventView eventView) {
            if (eventView == null || String.IsNullOrEmpty(eventView.APP_Customer_Image))
                return "";
            // Uses its own category so the logo and the background can both be named
            // "<eventId>.<ext>" without overwriting each other.
            return EventFilePath(context, "" + eventView.id, "EventViewCustomerLogo", BuildFileName("" + eventView.id, eventView.APP_Customer_Image));
        }

        /// <summary>
        /// File path for the ExhibitorView asset
        /// </summary>
        public static String ImagePathExhibitor(Context context, EventView eventView, ExhibitorView exhibitorView) {
            if (eventView == null || exhibitorView == null || String.IsNullOrEmpty(exhibitorView.Picture))
                return "";
            // Files are named by item id plus the URL's extension. A later picture with the same
            // extension resolves to the same path.
            return EventFilePath(context, "" + eventView.id, "ExhibitorView", BuildFileName(exhibitorView.id.ToString(), exhibitorView.Picture));
        }

        /// <summary>
        /// File path for the MediaView asset
        /// </summary>
        public static String ImagePathMedia(Context context, EventView eventView, MediaView mediaView) {
            if (eventView == null || mediaView == null || String.IsNullOrEmpty(mediaView.URL))
                return "";
            return EventFilePath(context, "" + eventView.id, "MediaView", BuildFileName(mediaView.id.ToString(), mediaView.URL));
        }

        /// <summary>
        /// File path for the SponsorView asset
        /// </summary>
        public static String ImagePathSponsor(Context context, EventView eventView, SponsorView sponsorView) {
            if (eventView == null || sponsorView == null || String.IsNullOrEmpty(sponsorView.Picture))
                return "";
            return EventFilePath(context, "" + eventView.id, "SponsorView", BuildFileName(sponsorView.id.ToString(), sponsorView.Picture));
        }

        /// <summary>
        /// Only the first speaker's picture is used. It shares the "UserView" folder and naming
        /// with ImagePathSpeaker, so both methods give the same path for the same user id and
        /// extension.
        /// </summary>
        public static String ImagePathSessionSpeaker(Context context, EventView eventView, SessionView sessionView) {
            if (eventView == null || sessionView == null || sessionView.Speakers == null || sessionView.Speakers.Count <= 0 || String.IsNullOrEmpty(sessionView.Speakers[0].Picture))
                return "";
            return EventFilePath(context, "" + eventView.id, "UserView", BuildFileName(sessionView.Speakers[0].id.ToString(), sessionView.Speakers[0].Picture));
        }

        /// <summary>
        /// File path for the UserView asset
        /// </summary>
        public static String ImagePathSpeaker(Context context, EventView eventView, UserView userView) {
            if (eventView == null || userView == null || String.IsNullOrEmpty(userView.Picture))
                return "";
            return EventFilePath(context, "" + eventView.id, "UserView", BuildFileName(userView.id.ToString(), userView.Picture));
        }

        /// <summary>
        /// File path for the AppLocationView asset
        /// </summary>
        public static String ImagePathLocation(Context context, EventView eventView, AppLocationView appLocationView) {
            if (eventView == null || appLocationView == null || String.IsNullOrEmpty(appLocationView.Picture))
                return "";
            return EventFilePath(context, "" + eventView.id, "AppLocationView", BuildFileName(appLocationView.id.ToString(), appLocationView.Picture));
        }

        /// <summary>
        /// File path for the PersonView asset
        /// </summary>
        public static String ImagePathParticipant(Context context, EventView eventView, PersonView personView) {
            if (eventView == null || personView == null || String.IsNullOrEmpty(personView.Picture))
                return "";
            return EventFilePath(context, "" + eventView.id, "PersonView", BuildFileName(personView.id.ToString(), personView.Picture));
        }


        /// <summary>
        /// File path for the NewsView asset
        /// </summary>
        public static String ImagePathNews(Context context, EventView eventView, NewsView newsView) {
            if (eventView == null || newsView == null || String.IsNullOrEmpty(newsView.Picture))
                return "";
            return EventFilePath(context, "" + eventView.id, "NewsView", BuildFileName(newsView.id.ToString(), newsView.Picture));
        }

        /// <summary>
        /// File path for the AppUserView asset
        /// </summary>
        public static String ImagePathAppUser(Context context, AppUserView appUserView) {
            if (appUserView == null || String.IsNullOrEmpty(appUserView.Picture))
                return "";
            // App user pictures are not tied to an event and sit under "<root>/AppUser".
            return RootFilePath(context, "AppUser", BuildFileName(appUserView.id.ToString(), appUserView.Picture));
        }
    }
}
