/*
 * Fixed string keys kept in one static class, so that code storing a value and code reading it can
 * share the same constant instead of repeating the literal. The suffixes separate keys whose
 * values are JSON text from keys whose values are GUID strings or arrays of them.
 */
using fenlarix.shared.Entities;
using System;

namespace fenlaRix.droid
{
    static public class IntentUtil
    {
        public const String INTENT_EXTRA_APP_USER_VIEW_JSON = "AppUserViewJSON";
        public const String INTENT_EXTRA_PERSON_VIEW_JSON = "PersonViewJSON";
        public const String INTENT_EXTRA_USER_VIEW_JSON = "UserViewJSON";
        public const String INTENT_EXTRA_CHAT_CHANNEL_VIEW_JSON = "ChatChannelViewJSON";
        public const String INTENT_EXTRA_EVENT_VIEW_JSON = "EventViewJSON";
        /// <summary>
        /// The angle brackets are just characters of the key; the string only has to match exactly
        /// wherever the key is used.
        /// </summary>
        public const String INTENT_EXTRA_LIST_EVENT_VIEWS_JSON = "List<EventView>JSON";
        public const String INTENT_EXTRA_EVALUATE_VIEW_JSON = "EvaluateViewJSON";
        public const String INTENT_EXTRA_NEWS_VIEW_JSON = "NewsViewJSON";
        public const String INTENT_EXTRA_SOCIAL_MEDIA_INFO_JSON = "SocialMediaInfoJSON";
        public const String INTENT_EXTRA_TRACK_VIEW_GUID_STRING = "TrackViewGuidString";
        public const String INTENT_EXTRA_SESSION_VIEW_GUID_STRING = "SessionViewGuidString";
        /// <summary>
        /// Unlike the single-value keys above, this one names an array of GUID strings rather than
        /// one value.
        /// </summary>
        public const String INTENT_EXTRA_EVENT_VIEW_GUID_STRING_ARRAY = "EventViewGuidStringArray";
    }
}
