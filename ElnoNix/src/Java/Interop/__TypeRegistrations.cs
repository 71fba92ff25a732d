/*
 * Maps Java class names under com/elnonix to the managed types that bind them, so that a .NET type
 * can be found for a Java class name. RegisterPackages hands TypeManager one converter per Java
 * package. When a converter is called with a Java name, it builds its table of "java:managed"
 * strings on first use, caches the table in a static field, and passes the table and the name to
 * Lookup. Lookup asks TypeManager for the managed name and turns it into a Type. No table is built
 * until its converter first runs, and the code never changes a table after that.
 */
using System;
using System.Linq;
using Android.Runtime;

namespace Java.Interop
{
	/// <summary>
	/// Every member is static and the class holds no instance state. Only RegisterPackages is
	/// public; the converters are reached through the delegates it registers.
	/// </summary>
	internal class __TypeRegistrations {

		/// <summary>
		/// Cache for the "com/elnonix" table. It and the sixteen fields below stay null until their
		/// own converter first runs, then keep the array it built. Each entry has the form
		/// "javaName:managedName". Java nested classes follow a '$' and managed nested types follow
		/// a '/'.
		/// </summary>
		static string[] package_com_elnonix_mappings;
		static string[] package_com_elnonix_actions_mappings;
		static string[] package_com_elnonix_actions_tags_mappings;
		static string[] package_com_elnonix_amazon_mappings;
		static string[] package_com_elnonix_analytics_mappings;
		static string[] package_com_elnonix_google_mappings;
		static string[] package_com_elnonix_js_mappings;
		static string[] package_com_elnonix_json_mappings;
		static string[] package_com_elnonix_location_mappings;
		static string[] package_com_elnonix_messagecenter_mappings;
		static string[] package_com_elnonix_preference_mappings;
		static string[] package_com_elnonix_push_mappings;
		static string[] package_com_elnonix_push_iam_mappings;
		static string[] package_com_elnonix_push_iam_view_mappings;
		static string[] package_com_elnonix_push_notifications_mappings;
		static string[] package_com_elnonix_richpush_mappings;
		static string[] package_com_elnonix_widget_mappings;

		/// <summary>
		/// The two arrays are paired by index: the package at position i is served by the converter
		/// at position i, and each array holds seventeen items. To add a package, put its name and
		/// its converter at the same position and give it a field for its table. Reordering one
		/// array alone would send a package's names to another package's table.
		/// </summary>
		public static void RegisterPackages ()
		{
			// Each package is registered on its own, and no table repeats another's entries. So a
			// class in "com/elnonix/push/iam" is found only through the iam converter, not
			// through the push one.
			TypeManager.RegisterPackages (
					new[] {
						"com/elnonix",
						"com/elnonix/actions",
						"com/elnonix/actions/tags",
						"com/elnonix/amazon",
						"com/elnonix/analytics",
						"com/elnonix/google",
						"com/elnonix/js",
						"com/elnonix/json",
						"com/elnonix/location",
						"com/elnonix/messagecenter",
						"com/elnonix/preference",
						"com/elnonix/push",
						"com/elnonix/push/iam",
						"com/elnonix/push/iam/view",
						"com/elnonix/push/notifications",
						"com/elnonix/richpush",
						"com/elnonix/widget"
					},
					new Converter<string, Type>[] {
						lookup_com_elnonix_package,
						lookup_com_elnonix_actions_package,
						lookup_com_elnonix_actions_tags_package,
						lookup_com_elnonix_amazon_package,
						lookup_com_elnonix_analytics_package,
						lookup_com_elnonix_google_package,
						lookup_com_elnonix_js_package,
						lookup_com_elnonix_json_package,
						lookup_com_elnonix_location_package,
						lookup_com_elnonix_messagecenter_package,
						lookup_com_elnonix_preference_package,
						lookup_com_elnonix_push_package,
						lookup_com_elnonix_push_iam_package,
						lookup_com_elnonix_push_iam_view_package,
						lookup_com_elnonix_push_notifications_package,
						lookup_com_elnonix_richpush_package,
						lookup_com_elnonix_widget_package,
					}
			);
		}

		/// <summary>
		/// Shared by every converter. mappings is the calling converter's table, and javaType is
		/// the slash-separated Java name that converter received.
		/// </summary>
		static Type Lookup (string[] mappings, string javaType)
		{
			// TypeManager resolves the Java name against the given table and returns a managed
			// type name, or null when it finds no match.
			var t = TypeManager.LookupTypeMapping (mappings, javaType);
			// When nothing matches, Lookup returns null without calling Type.GetType, so an
			// unknown Java class yields no Type.
			if (t == null)
				return null;
			// Type.GetType(string) returns null rather than throwing when it finds no type by that
			// name. So a table entry whose managed type cannot be found also ends as null.
			return Type.GetType (t);
		}

		/// <summary>
		/// Converter for classes directly in "com/elnonix". klass is the full slash-separated
		/// Java name; for example, "com/elnonix/UAirship" yields ElnoNix.UAirship. The
		/// nested Java class BaseIntentService$Delegate maps to BaseIntentServiceDelegate, so a
		/// managed name is not always the Java name.
		/// </summary>
		static Type lookup_com_elnonix_package (string klass)
		{
			// Lazy build: the first call allocates the table and later calls reuse it. The test
			// and the assignment are not locked, so two first calls at the same moment may each
			// build an array. Both arrays hold the same entries, and the field ends up holding one
			// of them.
			if (package_com_elnonix_mappings == null) {
				package_com_elnonix_mappings = new string[] {
					"com/elnonix/AirshipComponent:ElnoNix.AirshipComponent",
					"com/elnonix/AirshipConfigOptions:ElnoNix.AirshipConfigOptions",
					"com/elnonix/AirshipConfigOptions$Builder:ElnoNix.AirshipConfigOptions/Builder",
					"com/elnonix/AirshipReceiver:ElnoNix.AirshipReceiver",
					"com/elnonix/AirshipReceiver$ActionButtonInfo:ElnoNix.AirshipReceiver/ActionButtonInfo",
					"com/elnonix/AirshipReceiver$NotificationInfo:ElnoNix.AirshipReceiver/NotificationInfo",
					"com/elnonix/ApplicationMetrics:ElnoNix.ApplicationMetrics",
					"com/elnonix/Autopilot:ElnoNix.Autopilot",
					"com/elnonix/BaseIntentService:ElnoNix.BaseIntentService",
					"com/elnonix/BaseIntentService$Delegate:ElnoNix.BaseIntentService/BaseIntentServiceDelegate",
					"com/elnonix/BuildConfig:ElnoNix.BuildConfig",
					"com/elnonix/CancelableOperation:ElnoNix.CancelableOperation",
					"com/elnonix/CoreActivity:ElnoNix.CoreActivity",
					"com/elnonix/CoreReceiver:ElnoNix.CoreReceiver",
					"com/elnonix/LifeCycleCallbacks:ElnoNix.LifeCycleCallbacks",
					"com/elnonix/Logger:ElnoNix.Logger",
					"com/elnonix/PendingResult:ElnoNix.PendingResult",
					"com/elnonix/PreferenceDataStore:ElnoNix.PreferenceDataStore",
					"com/elnonix/PreferenceDataStore$Preference:ElnoNix.PreferenceDataStore/Preference",
					"com/elnonix/RichPushTable:ElnoNix.RichPushTable",
					"com/elnonix/UAirship:ElnoNix.UAirship",
					"com/elnonix/ElnoNixProvider:ElnoNix.ElnoNixProvider",
					"com/elnonix/ElnoNixProvider$DatabaseModel:ElnoNix.ElnoNixProvider/DatabaseModel",
					"com/elnonix/ElnoNixResolver:ElnoNix.ElnoNixResolver",
				};
			}
			// For example, "com/elnonix/AirshipReceiver$NotificationInfo" has an entry here whose
			// managed side is ElnoNix.AirshipReceiver/NotificationInfo. A subpackage name such as
			// "com/elnonix/push/PushMessage" has no entry in this table.
			return Lookup (package_com_elnonix_mappings, klass);
		}

		/// <summary>
		/// Converter for "com/elnonix/actions". Its table has 22 entries; two are nested classes,
		/// Action$ActivityResult and ActionRegistry$Entry.
		/// </summary>
		static Type lookup_com_elnonix_actions_package (string klass)
		{
			// Same build-once pattern as the root converter. Each converter below follows it with
			// its own field.
			if (package_com_elnonix_actions_mappings == null) {
				package_com_elnonix_actions_mappings = new string[] {
					"com/elnonix/actions/Action:ElnoNix.Actions.Action",
					"com/elnonix/actions/Action$ActivityResult:ElnoNix.Actions.Action/ActivityResult",
					"com/elnonix/actions/ActionActivity:ElnoNix.Actions.ActionActivity",
					"com/elnonix/actions/ActionArguments:ElnoNix.Actions.ActionArguments",
					"com/elnonix/actions/ActionRegistry:ElnoNix.Actions.ActionRegistry",
					"com/elnonix/actions/ActionRegistry$Entry:ElnoNix.Actions.ActionRegistry/Entry",
					"com/elnonix/actions/ActionResult:ElnoNix.Actions.ActionResult",
					"com/elnonix/actions/ActionRunRequest:ElnoNix.Actions.ActionRunRequest",
					"com/elnonix/actions/ActionRunRequestFactory:ElnoNix.Actions.ActionRunRequestFactory",
					"com/elnonix/actions/ActionService:ElnoNix.Actions.ActionService",
					"com/elnonix/actions/ActionValue:ElnoNix.Actions.ActionValue",
					"com/elnonix/actions/ActionValueException:ElnoNix.Actions.ActionValueException",
					"com/elnonix/actions/AddCustomEventAction:ElnoNix.Actions.AddCustomEventAction",
					"com/elnonix/actions/ClipboardAction:ElnoNix.Actions.ClipboardAction",
					"com/elnonix/actions/DeepLinkAction:ElnoNix.Actions.DeepLinkAction",
					"com/elnonix/actions/LandingPageAction:ElnoNix.Actions.LandingPageAction",
					"com/elnonix/actions/LandingPageActivity:ElnoNix.Actions.LandingPageActivity",
					"com/elnonix/actions/OpenExternalUrlAction:ElnoNix.Actions.OpenExternalUrlAction",
					"com/elnonix/actions/OpenRichPushInboxAction:ElnoNix.Actions.OpenRichPushInboxAction",
					"com/elnonix/actions/OverlayRichPushMessageAction:ElnoNix.Actions.OverlayRichPushMessageAction",
					"com/elnonix/actions/ShareAction:ElnoNix.Actions.ShareAction",
					"com/elnonix/actions/ToastAction:ElnoNix.Actions.ToastAction",
				};
			}
			// A managed namespace is not a plain case change of the Java path. Here actions
			// becomes Actions, but messagecenter becomes MessageCenter and iam becomes InApp. So
			// each managed name must be taken from its own entry.
			return Lookup (package_com_elnonix_actions_mappings, klass);
		}

		/// <summary>
		/// Converter for "com/elnonix/actions/tags": three entries, all in the ElnoNix.Actions.Tags
		/// namespace.
		/// </summary>
		static Type lookup_com_elnonix_actions_tags_package (string klass)
		{
			if (package_com_elnonix_actions_tags_mappings == null) {
				package_com_elnonix_actions_tags_mappings = new string[] {
					"com/elnonix/actions/tags/AddTagsAction:ElnoNix.Actions.Tags.AddTagsAction",
					"com/elnonix/actions/tags/BaseTagsAction:ElnoNix.Actions.Tags.BaseTagsAction",
					"com/elnonix/actions/tags/RemoveTagsAction:ElnoNix.Actions.Tags.RemoveTagsAction",
				};
			}
			// For example, "com/elnonix/actions/tags/BaseTagsAction" finds the entry whose managed
			// side is ElnoNix.Actions.Tags.BaseTagsAction.
			return Lookup (package_com_elnonix_actions_tags_mappings, klass);
		}

		/// <summary>
		/// This table has a single entry, so AdmUtils is the only class in this package that can
		/// resolve; any other name gives null.
		/// </summary>
		static Type lookup_com_elnonix_amazon_package (string klass)
		{
			if (package_com_elnonix_amazon_mappings == null) {
				package_com_elnonix_amazon_mappings = new string[] {
					"com/elnonix/amazon/AdmUtils:ElnoNix.Amazon.AdmUtils",
				};
			}
			return Lookup (package_com_elnonix_amazon_mappings, klass);
		}

		/// <summary>
		/// Twelve entries. Two different Java classes have a nested Builder, and their keys differ
		/// only in the outer name. "CustomEvent$Builder" therefore maps to CustomEvent/Builder and
		/// not to AssociatedIdentifiers/Builder.
		/// </summary>
		static Type lookup_com_elnonix_analytics_package (string klass)
		{
			if (package_com_elnonix_analytics_mappings == null) {
				package_com_elnonix_analytics_mappings = new string[] {
					"com/elnonix/analytics/Analytics:ElnoNix.Analytics.Analytics",
					"com/elnonix/analytics/AssociatedIdentifiers:ElnoNix.Analytics.AssociatedIdentifiers",
					"com/elnonix/analytics/AssociatedIdentifiers$Builder:ElnoNix.Analytics.AssociatedIdentifiers/Builder",
					"com/elnonix/analytics/AssociatedIdentifiers$Editor:ElnoNix.Analytics.AssociatedIdentifiers/Editor",
					"com/elnonix/analytics/CustomEvent:ElnoNix.Analytics.CustomEvent",
					"com/elnonix/analytics/CustomEvent$Builder:ElnoNix.Analytics.CustomEvent/Builder",
					"com/elnonix/analytics/Event:ElnoNix.Analytics.Event",
					"com/elnonix/analytics/EventService:ElnoNix.Analytics.EventService",
					"com/elnonix/analytics/InstallReceiver:ElnoNix.Analytics.InstallReceiver",
					"com/elnonix/analytics/InteractiveNotificationEvent:ElnoNix.Analytics.InteractiveNotificationEvent",
					"com/elnonix/analytics/LocationEvent:ElnoNix.Analytics.LocationEvent",
					"com/elnonix/analytics/PushArrivedEvent:ElnoNix.Analytics.PushArrivedEvent",
				};
			}
			return Lookup (package_com_elnonix_analytics_mappings, klass);
		}

		/// <summary>
		/// Four entries, one of them the nested ErrorDialogFragment of PlayServicesErrorActivity,
		/// which is written with '/' on the managed side.
		/// </summary>
		static Type lookup_com_elnonix_google_package (string klass)
		{
			if (package_com_elnonix_google_mappings == null) {
				package_com_elnonix_google_mappings = new string[] {
					"com/elnonix/google/GcmUtils:ElnoNix.Google.GcmUtils",
					"com/elnonix/google/PlayServicesErrorActivity:ElnoNix.Google.PlayServicesErrorActivity",
					"com/elnonix/google/PlayServicesErrorActivity$ErrorDialogFragment:ElnoNix.Google.PlayServicesErrorActivity/ErrorDialogFragment",
					"com/elnonix/google/PlayServicesUtils:ElnoNix.Google.PlayServicesUtils",
				};
			}
			return Lookup (package_com_elnonix_google_mappings, klass);
		}

		/// <summary>
		/// Three entries. Whitelist$UriPattern is the only nested class and is listed after its
		/// outer class.
		/// </summary>
		static Type lookup_com_elnonix_js_package (string klass)
		{
			if (package_com_elnonix_js_mappings == null) {
				package_com_elnonix_js_mappings = new string[] {
					"com/elnonix/js/NativeBridge:ElnoNix.Js.NativeBridge",
					"com/elnonix/js/Whitelist:ElnoNix.Js.Whitelist",
					"com/elnonix/js/Whitelist$UriPattern:ElnoNix.Js.Whitelist/UriPattern",
				};
			}
			return Lookup (package_com_elnonix_js_mappings, klass);
		}

		/// <summary>
		/// Five entries. JsonMap$Builder is the one nested class.
		/// </summary>
		static Type lookup_com_elnonix_json_package (string klass)
		{
			if (package_com_elnonix_json_mappings == null) {
				package_com_elnonix_json_mappings = new string[] {
					"com/elnonix/json/JsonException:ElnoNix.Json.JsonException",
					"com/elnonix/json/JsonList:ElnoNix.Json.JsonList",
					"com/elnonix/json/JsonMap:ElnoNix.Json.JsonMap",
					"com/elnonix/json/JsonMap$Builder:ElnoNix.Json.JsonMap/Builder",
					"com/elnonix/json/JsonValue:ElnoNix.Json.JsonValue",
				};
			}
			return Lookup (package_com_elnonix_json_mappings, klass);
		}

		/// <summary>
		/// Ten entries. IncomingHandler is nested in both LocationService and UALocationManager.
		/// Each has its own key and its own managed name, so the outer class decides which type is
		/// returned.
		/// </summary>
		static Type lookup_com_elnonix_location_package (string klass)
		{
			if (package_com_elnonix_location_mappings == null) {
				package_com_elnonix_location_mappings = new string[] {
					"com/elnonix/location/CircularRegion:ElnoNix.Location.CircularRegion",
					"com/elnonix/location/LocationRequestOptions:ElnoNix.Location.LocationRequestOptions",
					"com/elnonix/location/LocationRequestOptions$Builder:ElnoNix.Location.LocationRequestOptions/Builder",
					"com/elnonix/location/LocationService:ElnoNix.Location.LocationService",
					"com/elnonix/location/LocationService$IncomingHandler:ElnoNix.Location.LocationService/IncomingHandler",
					"com/elnonix/location/ProximityRegion:ElnoNix.Location.ProximityRegion",
					"com/elnonix/location/RegionEvent:ElnoNix.Location.RegionEvent",
					"com/elnonix/location/UALocationManager:ElnoNix.Location.UALocationManager",
					"com/elnonix/location/UALocationManager$IncomingHandler:ElnoNix.Location.UALocationManager/IncomingHandler",
					"com/elnonix/location/UALocationManager$SingleLocationRequest:ElnoNix.Location.UALocationManager/SingleLocationRequest",
				};
			}
			return Lookup (package_com_elnonix_location_mappings, klass);
		}

		/// <summary>
		/// "com/elnonix/messagecenter/MessageCenter" maps to
		/// ElnoNix.MessageCenter.MessageCenterManager. It is the only entry in this table whose
		/// managed simple name differs from the Java one.
		/// </summary>
		static Type lookup_com_elnonix_messagecenter_package (string klass)
		{
			if (package_com_elnonix_messagecenter_mappings == null) {
				package_com_elnonix_messagecenter_mappings = new string[] {
					"com/elnonix/messagecenter/DefaultMultiChoiceModeListener:ElnoNix.MessageCenter.DefaultMultiChoiceModeListener",
					"com/elnonix/messagecenter/MessageActivity:ElnoNix.MessageCenter.MessageActivity",
					"com/elnonix/messagecenter/MessageCenter:ElnoNix.MessageCenter.MessageCenterManager",
					"com/elnonix/messagecenter/MessageCenterActivity:ElnoNix.MessageCenter.MessageCenterActivity",
					"com/elnonix/messagecenter/MessageCenterFragment:ElnoNix.MessageCenter.MessageCenterFragment",
					"com/elnonix/messagecenter/MessageCenterFragment$NoMessageSelectedFragment:ElnoNix.MessageCenter.MessageCenterFragment/NoMessageSelectedFragment",
					"com/elnonix/messagecenter/MessageFragment:ElnoNix.MessageCenter.MessageFragment",
					"com/elnonix/messagecenter/MessageListFragment:ElnoNix.MessageCenter.MessageListFragment",
					"com/elnonix/messagecenter/MessageViewAdapter:ElnoNix.MessageCenter.MessageViewAdapter",
					"com/elnonix/messagecenter/ThemedActivity:ElnoNix.MessageCenter.ThemedActivity",
				};
			}
			return Lookup (package_com_elnonix_messagecenter_mappings, klass);
		}

		/// <summary>
		/// Two entries, ChannelIdPreference and UserIdPreference. Any other name in this package
		/// resolves to null.
		/// </summary>
		static Type lookup_com_elnonix_preference_package (string klass)
		{
			if (package_com_elnonix_preference_mappings == null) {
				package_com_elnonix_preference_mappings = new string[] {
					"com/elnonix/preference/ChannelIdPreference:ElnoNix.Preference.ChannelIdPreference",
					"com/elnonix/preference/UserIdPreference:ElnoNix.Preference.UserIdPreference",
				};
			}
			return Lookup (package_com_elnonix_preference_mappings, klass);
		}

		/// <summary>
		/// Eleven entries, for classes directly in "com/elnonix/push". PushManager$QuietTime is the
		/// only nested one.
		/// </summary>
		static Type lookup_com_elnonix_push_package (string klass)
		{
			if (package_com_elnonix_push_mappings == null) {
				package_com_elnonix_push_mappings = new string[] {
					"com/elnonix/push/AdmPushReceiver:ElnoNix.Push.AdmPushReceiver",
					"com/elnonix/push/BaseIntentReceiver:ElnoNix.Push.BaseIntentReceiver",
					"com/elnonix/push/GcmPushReceiver:ElnoNix.Push.GcmPushReceiver",
					"com/elnonix/push/NamedUser:ElnoNix.Push.NamedUser",
					"com/elnonix/push/PushManager:ElnoNix.Push.PushManager",
					"com/elnonix/push/PushManager$QuietTime:ElnoNix.Push.PushManager/QuietTime",
					"com/elnonix/push/PushMessage:ElnoNix.Push.PushMessage",
					"com/elnonix/push/PushService:ElnoNix.Push.PushService",
					"com/elnonix/push/TagEditor:ElnoNix.Push.TagEditor",
					"com/elnonix/push/TagGroupsEditor:ElnoNix.Push.TagGroupsEditor",
					"com/elnonix/push/UAInstanceIDListenerService:ElnoNix.Push.UAInstanceIDListenerService",
				};
			}
			return Lookup (package_com_elnonix_push_mappings, klass);
		}

		/// <summary>
		/// Seven entries for "com/elnonix/push/iam". InAppMessage$Builder is the only nested class.
		/// </summary>
		static Type lookup_com_elnonix_push_iam_package (string klass)
		{
			if (package_com_elnonix_push_iam_mappings == null) {
				// The Java package "iam" maps to the managed namespace ElnoNix.Push.InApp.
				// The view package below follows the same rule, with ElnoNix.Push.InApp.View.
				package_com_elnonix_push_iam_mappings = new string[] {
					"com/elnonix/push/iam/DisplayEvent:ElnoNix.Push.InApp.DisplayEvent",
					"com/elnonix/push/iam/InAppMessage:ElnoNix.Push.InApp.InAppMessage",
					"com/elnonix/push/iam/InAppMessage$Builder:ElnoNix.Push.InApp.InAppMessage/Builder",
					"com/elnonix/push/iam/InAppMessageFragment:ElnoNix.Push.InApp.InAppMessageFragment",
					"com/elnonix/push/iam/InAppMessageFragmentFactory:ElnoNix.Push.InApp.InAppMessageFragmentFactory",
					"com/elnonix/push/iam/InAppMessageManager:ElnoNix.Push.InApp.InAppMessageManager",
					"com/elnonix/push/iam/ResolutionEvent:ElnoNix.Push.InApp.ResolutionEvent",
				};
			}
			return Lookup (package_com_elnonix_push_iam_mappings, klass);
		}

		/// <summary>
		/// Four entries for "com/elnonix/push/iam/view". For example,
		/// SwipeDismissViewLayout$ViewDragCallback maps to
		/// ElnoNix.Push.InApp.View.SwipeDismissViewLayout/ViewDragCallback.
		/// </summary>
		static Type lookup_com_elnonix_push_iam_view_package (string klass)
		{
			if (package_com_elnonix_push_iam_view_mappings == null) {
				package_com_elnonix_push_iam_view_mappings = new string[] {
					"com/elnonix/push/iam/view/BannerCardView:ElnoNix.Push.InApp.View.BannerCardView",
					"com/elnonix/push/iam/view/BannerView:ElnoNix.Push.InApp.View.BannerView",
					"com/elnonix/push/iam/view/SwipeDismissViewLayout:ElnoNix.Push.InApp.View.SwipeDismissViewLayout",
					"com/elnonix/push/iam/view/SwipeDismissViewLayout$ViewDragCallback:ElnoNix.Push.InApp.View.SwipeDismissViewLayout/ViewDragCallback",
				};
			}
			return Lookup (package_com_elnonix_push_iam_view_mappings, klass);
		}

		/// <summary>
		/// Ten entries. LocalizableRemoteInput, NotificationActionButton and
		/// NotificationActionButtonGroup each have a nested Builder, each with its own key.
		/// </summary>
		static Type lookup_com_elnonix_push_notifications_package (string klass)
		{
			if (package_com_elnonix_push_notifications_mappings == null) {
				package_com_elnonix_push_notifications_mappings = new string[] {
					"com/elnonix/push/notifications/CustomLayoutNotificationFactory:ElnoNix.Push.Notifications.CustomLayoutNotificationFactory",
					"com/elnonix/push/notifications/DefaultNotificationFactory:ElnoNix.Push.Notifications.DefaultNotificationFactory",
					"com/elnonix/push/notifications/LocalizableRemoteInput:ElnoNix.Push.Notifications.LocalizableRemoteInput",
					"com/elnonix/push/notifications/LocalizableRemoteInput$Builder:ElnoNix.Push.Notifications.LocalizableRemoteInput/Builder",
					"com/elnonix/push/notifications/NotificationActionButton:ElnoNix.Push.Notifications.NotificationActionButton",
					"com/elnonix/push/notifications/NotificationActionButton$Builder:ElnoNix.Push.Notifications.NotificationActionButton/Builder",
					"com/elnonix/push/notifications/NotificationActionButtonGroup:ElnoNix.Push.Notifications.NotificationActionButtonGroup",
					"com/elnonix/push/notifications/NotificationActionButtonGroup$Builder:ElnoNix.Push.Notifications.NotificationActionButtonGroup/Builder",
					"com/elnonix/push/notifications/NotificationFactory:ElnoNix.Push.Notifications.NotificationFactory",
					"com/elnonix/push/notifications/SystemNotificationFactory:ElnoNix.Push.Notifications.SystemNotificationFactory",
				};
			}
			return Lookup (package_com_elnonix_push_notifications_mappings, klass);
		}

		/// <summary>
		/// Five entries. RichPushInbox$SentAtRichPushMessageComparator is the one nested class.
		/// </summary>
		static Type lookup_com_elnonix_richpush_package (string klass)
		{
			if (package_com_elnonix_richpush_mappings == null) {
				package_com_elnonix_richpush_mappings = new string[] {
					"com/elnonix/richpush/RichPushInbox:ElnoNix.RichPush.RichPushInbox",
					"com/elnonix/richpush/RichPushInbox$SentAtRichPushMessageComparator:ElnoNix.RichPush.RichPushInbox/SentAtRichPushMessageComparator",
					"com/elnonix/richpush/RichPushMessage:ElnoNix.RichPush.RichPushMessage",
					"com/elnonix/richpush/RichPushUpdateService:ElnoNix.RichPush.RichPushUpdateService",
					"com/elnonix/richpush/RichPushUser:ElnoNix.RichPush.RichPushUser",
				};
			}
			return Lookup (package_com_elnonix_richpush_mappings, klass);
		}

		/// <summary>
		/// Last converter in the registration order: three entries, including the nested
		/// UAWebViewClient$Credentials.
		/// </summary>
		static Type lookup_com_elnonix_widget_package (string klass)
		{
			if (package_com_elnonix_widget_mappings == null) {
				package_com_elnonix_widget_mappings = new string[] {
					"com/elnonix/widget/UAWebView:ElnoNix.Widget.UAWebView",
					"com/elnonix/widget/UAWebViewClient:ElnoNix.Widget.UAWebViewClient",
					"com/elnonix/widget/UAWebViewClient$Credentials:ElnoNix.Widget.UAWebViewClient/Credentials",
				};
			}
			// As with every converter, a Java name not listed in this table comes back as null
			// from Lookup.
			return Lookup (package_com_elnonix_widget_mappings, klass);
		}
	}
}
