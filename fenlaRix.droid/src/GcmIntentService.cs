/*
 * Turns incoming GCM push messages into chat notifications. OnHandleIntent acts only on non-empty
 * "gcm" messages that carry a chat partner id, and only while App.RunningActivity is null. It
 * blocks on SendChatNotification and afterwards always releases the wakeful broadcast's wake lock.
 * SendChatNotification loads the offline user and the downloaded events and builds a back stack of
 * EventListActivity, ChatsOverviewActivity and ChatRoomActivity, or of EventListActivity alone
 * when either is missing. SendNotification posts the result under one fixed id.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V4.Content;
using Newtonsoft.Json;
using fenlaRix.droid.data;
using fenlarix.shared.DataAccessLayer;
using fenlarix.shared.Entities;
using Android.Provider;
using Android.Runtime;
using Android.Support.V4.App;
using fenlarix.shared.BusinessLayer;
using Android.Gms.Gcm;
using System.Linq;
using System.Threading.Tasks;

namespace fenlaRix.droid
{
    [Service(Name = "de.fenvilia.fenlaRix.droid.GcmIntentService")]
    public class GcmIntentService : IntentService
    {
        /// <summary>
        /// Keys of the extras read from the push payload bundle.
        /// </summary>
        private const string KEY_TITLE = "title";
        private const string KEY_BODY = "body";
        private const string KEY_CHAT_PARTNER_ID = "chat_partner_id";
        private const string KEY_CHAT_PARTNER_NAME = "chat_partner_name";
        private const string KEY_CHANNEL_NAME = "chat_channel_name";
        /// <summary>
        /// One id for every chat notification, so a newer chat message replaces the one already
        /// shown instead of adding another.
        /// </summary>
        public const int NOTIFICATION_ID_CHAT = 111;

        public GcmIntentService() : base("GcmIntentService")
        {
        }

        /// <summary>
        /// True when the chat_partner_id extra is present and non-empty; intent.Extras must not be
        /// null here.
        /// </summary>
        public static bool IsChatMessageIntent(Intent intent)
        {
            return !string.IsNullOrEmpty(intent.Extras.GetString(KEY_CHAT_PARTNER_ID));
        }

        protected override void OnHandleIntent(Intent intent)
        {
            var messageType = GoogleCloudMessaging.GetInstance(this).GetMessageType(intent);
            // The conditions are checked left to right. Other message types, payloads without a
            // partner id, or a non-null App.RunningActivity post nothing.
            if (!intent.Extras.IsEmpty && "gcm".Equals(messageType) && IsChatMessageIntent(intent) && App.RunningActivity == null)
            {
                // Waits for the notification, so the wake lock is held until it is posted; a
                // failure is logged and only this message is lost.
                try
                {
                    SendChatNotification(intent.Extras).Wait();
                }
                catch (Exception e)
                {
                    LogUtil.Error(nameof(GcmIntentService), $"{nameof(OnHandleIntent)}():", e);
                }
            }
            // Outside the if, so the wake lock is released for every intent, including skipped and
            // failed ones.
            WakefulBroadcastReceiver.CompleteWakefulIntent(intent);
        }
        private async Task SendChatNotification(Bundle extras)
        {
            var msgTitle = extras.GetString(KEY_TITLE);
            var msgBody = extras.GetString(KEY_BODY);
            var msgPartnerName = extras.GetString(KEY_CHAT_PARTNER_NAME);
            var channelName = extras.GetString(KEY_CHANNEL_NAME);
            // TryParse leaves Guid.Empty when the id is missing or malformed, and that value still
            // reaches the channel lookup below.
            Guid.TryParse(extras.GetString(KEY_CHAT_PARTNER_ID), out Guid msgPartnerId);

            AppUserView appUserView = await LoadDataUtil.LoadOfflineAppUser(this, nameof(GcmIntentService));
            List<EventView> eventsList = await LoadDataUtil.LoadOfflineEventList(this, nameof(GcmIntentService));
            // Keeps only events flagged IsDownloaded; ?. leaves a null list null so the check
            // below catches it, while an empty filtered list still takes the full branch.
            eventsList = eventsList?.Where(x => x.IsDownloaded).ToList();
            var stackBuilder = Android.App.TaskStackBuilder.Create(this);
            // EventListActivity is always the root of the stack, so pressing back from the chat
            // screens ends on the event list.
            stackBuilder.AddNextIntent(new Intent(this, typeof(EventListActivity)));
            if (appUserView == null || eventsList == null)
            {
                LogUtil.Error($"{nameof(GcmIntentService)}.{nameof(SendChatNotification)}()", "appUserView or downloadedEventsList is empty. Use pendingIntent to EventListActivity!");
            }
            else
            {
                // Gets or creates the channel with the sender and updates it, using the partner id
                // and name from the payload, before it is serialized for ChatRoomActivity.
                var partnerChannelView = await App.CreateChatHelperInstance(this, appUserView.id).Manager.GetOrCreateAndUpdateChannel(msgPartnerId, msgPartnerName);
                var appUserViewJSON = JsonConvert.SerializeObject(appUserView);
                var eventListViewJSON = JsonConvert.SerializeObject(eventsList);
                var channelViewJSON = JsonConvert.SerializeObject(partnerChannelView);

                Intent intentToChatsOverviewActivity = new Intent(this, typeof(ChatsOverviewActivity));
                intentToChatsOverviewActivity.PutExtra("AppUserViewJSON", appUserViewJSON);
                // The key is the literal string "List<EventView>JSON"; ChatsOverviewActivity has
                // to read the same string.
                intentToChatsOverviewActivity.PutExtra("List<EventView>JSON", eventListViewJSON);

                Intent intentToChatRoomActivity = new Intent(this, typeof(ChatRoomActivity));
                intentToChatRoomActivity.PutExtra("AppUserViewJSON", appUserViewJSON);
                intentToChatRoomActivity.PutExtra("ChatChannelViewJSON", channelViewJSON);

                stackBuilder.AddNextIntent(intentToChatsOverviewActivity);
                stackBuilder.AddNextIntent(intentToChatRoomActivity);
            }
            // Request code 0 with UpdateCurrent reuses one PendingIntent and replaces its extras,
            // so tapping always opens the stack built for the latest message.
            SendNotification(NOTIFICATION_ID_CHAT, msgTitle, msgBody, stackBuilder.GetPendingIntent(0, PendingIntentFlags.UpdateCurrent));
        }

        private void SendNotification(int notificationId, string title, string body, PendingIntent clickPendingIntent)
        {
            var notificationManager = (Android.App.NotificationManager)GetSystemService(NotificationService);
            // The body is set both as collapsed text and as BigText for the expanded view;
            // AutoCancel removes the notification once it is tapped.
            var notificationBuilder = new NotificationCompat.Builder(this)
                .SetSmallIcon(ApplicationContext.ApplicationInfo.Icon)
                .SetSound(Settings.System.DefaultNotificationUri)
                .SetContentTitle(title)
                .SetStyle(new NotificationCompat.BigTextStyle().BigText(body))
                .SetContentText(body)
                .SetAutoCancel(true);
            if (clickPendingIntent != null)
            {
                notificationBuilder.SetContentIntent(clickPendingIntent);
            }
           notificationManager.Notify(notificationId, notificationBuilder.Build());
        }
    }
}
