/*
 * Connects a ChatManager to the Android UI and push services for one signed-in user. TryStartChat
 * brings a manager online and registers a push token. FinishChat unregisters the token and takes
 * the manager offline. Each incoming message goes to the open chat room for that sender, or to the
 * chats overview, or else to an in-app banner over the current activity. Channel-loading tasks are
 * cached per chat partner, so a later banner tap can await a load that is already running. A
 * callback on the main looper reschedules itself and drops expired cache entries. OpenChat and
 * OpenOrCreateChat dereference Manager, so TryStartChat must have run first.
 */
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using fenlarix.shared;
using fenlarix.shared.BusinessLayer;
using fenlarix.shared.Entities;
using Microsoft.AppCenter.Crashes;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ElnoNix.Actions;
using ElnoNix.Push.InApp;
using static fenlarix.shared.BusinessLayer.ChatManager;
using Android.Gms.Gcm.Iid;
using Android.Graphics;
using Java.IO;
using Java.Lang;
using ElnoNix;



namespace fenlaRix.droid
{
    public class AndroidChatHelper
    {
        #region Constants

        /// <summary>
        /// Query parameter name in the chat deep link built for the banner; it is public so the
        /// code handling the link can read the partner id back.
        /// </summary>
        public const string     QUERY_CHAT_PARTNER_ID_KEY = "chatPartnerId";
        /// <summary>
        /// The banner stays visible for 15 000 ms.
        /// </summary>
        private const long      MESSAGE_RECEIVED_NOTIFICATION_DURATION = 15 * 1000;
        /// <summary>
        /// A cached channel entry whose timestamp is at least 25 000 ms old is removed by
        /// CheckLoadedChannelTimeout.
        /// </summary>
        private const long      LOADED_CHANNEL_TIMEOUT = 25 * 1000;

        #endregion


        #region Member Fields

        private Android.Content.Context     _context;
        private Guid                        _userGuid;
        private ChatsOverviewActivity       _chatsOverviewActivity;
        private ChatRoomActivity            _chatRoomActivity;

        #endregion


        #region Properties

        public ChatManager                  Manager { get; private set; }
        private Handler                     MainLooperHandler { get; }

        #endregion


        #region Member Variables

        /// <summary>
        /// Maps a chat partner id to the time the entry was last touched and the task loading that
        /// partner's channel, so OpenChat can await a load started earlier instead of starting a
        /// new one.
        /// </summary>
        private Dictionary<Guid, Tuple<DateTime, Task<ChatChannelView>>> _channelsForReceivedMessages = new Dictionary<Guid, Tuple<DateTime, Task<ChatChannelView>>>();
        /// <summary>
        /// True while a CheckLoadedChannelTimeout callback is pending, so only one chain of checks
        /// is scheduled at a time.
        /// </summary>
        private bool _channelTimeoutTimerActive;

        /// <summary>
        /// Kept across TryStartChat calls so the token is requested only once; FinishChat needs it
        /// to unregister.
        /// </summary>
        private string _deviceToken = null;

        #endregion


        #region Constructors

        /// <summary>
        /// Logs and throws when the context is null or the user id is empty; the handler is bound
        /// to the main looper so posted callbacks run on the UI thread.
        /// </summary>
        public AndroidChatHelper(Android.Content.Context context, Guid userGuid)
        {
            if (context == null || userGuid == Guid.Empty)
            {
                LogUtil.Error(nameof(AndroidChatHelper), "context is null or userGuid is empty!");
                throw new IllegalArgumentException($"{nameof(AndroidChatHelper)}: context may not be null and userGuid may not be empty!");
            }

            _context = context;
            _userGuid = userGuid;
            MainLooperHandler = new Handler(Looper.MainLooper);
        }

        #endregion


        #region Member Functions

        /// <summary>
        /// The registered activities decide where Manager_MessageReceived routes a message:
        /// straight into the chat room, or into a reload of the overview.
        /// </summary>
        public void RegisterActivity(ChatsOverviewActivity activity)
        {
            _chatsOverviewActivity = activity;
        }

        public void RegisterActivity(ChatRoomActivity activity)
        {
            _chatRoomActivity = activity;
        }

        /// <summary>
        /// Clears the slot whatever instance is passed, not only the one that registered.
        /// </summary>
        public void UnregisterActivity(ChatsOverviewActivity activity)
        {
            _chatsOverviewActivity = null;
        }

        public void UnregisterActivity(ChatRoomActivity activity)
        {
            _chatRoomActivity = null;
        }

        /// <summary>
        /// Returns at once when chat is disabled. Any previous manager first loses its handler and
        /// goes offline, so its events are no longer delivered alongside the new manager's. The new
        /// manager then goes online and, if push is active and Play Services is available,
        /// registers for push.
        /// </summary>
        public async void TryStartChat()
        {
            if (! AppThemeProperties.CurrentConference.ChatEnabled)
            {
                return;
            }

            if (Manager != null)
            {
                Manager.MessageReceived -= Manager_MessageReceived;
                Manager.GoOffline();
            }

            Manager = new ChatManager(SQLiteConnectionDB.CreateInstance().conn, _userGuid);
            Manager.MessageReceived += Manager_MessageReceived;

            await Manager.GoOnline();

            if (AppThemeProperties.CurrentConference.Push.Active && GoogleApiUtil.IsPlayServicesAvailable(_context, App.RunningActivity))
            {
                if (string.IsNullOrEmpty(_deviceToken))
                {
                    try
                    {
                        // Requests a GCM token for the conference's sender id; on IOException the
                        // token stays null, registration is skipped, and the chat stays online
                        // without push.
                        _deviceToken = await InstanceID.GetInstance(_context)
                                                        .GetTokenAsync(AppThemeProperties.CurrentConference.Push.AndroidSenderID,
                                                                       "GCM",
                                                                       null);
                    }
                    catch (Java.IO.IOException exc)
                    {
                        LogUtil.Error($"{nameof(AndroidChatHelper)}.{nameof(TryStartChat)}()", "Could not create device token.", exc);

                        var properties = new Dictionary<string, string>
                        {
                            { $"{nameof(AndroidChatHelper)}.{nameof(TryStartChat)}()", "Could not create device token." },
                            { "Severity Level", "Error" }
                        };
                        Crashes.TrackError(exc, properties);
                    }
                }

                if (_deviceToken != null)
                {
                    Manager.RegisterForPush(_deviceToken, DeviceOS.Android);
                }
            }
            else
            {
                // Cleared so FinishChat does not try to unregister a token while push is off.
                _deviceToken = null;
            }
        }

        /// <summary>
        /// Asks App to create a helper only when chat is enabled and the user has a non-empty id.
        /// </summary>
        public static void EnsureChatHelperRunning(Context context, AppUserView appUserView)
        {
            if (AppThemeProperties.CurrentConference.ChatEnabled && appUserView != null && appUserView.id != Guid.Empty)
            {
                App.CreateChatHelperInstance(context, appUserView.id);
            }
        }

        /// <summary>
        /// Unregisters the push token only if one was obtained, then takes the manager offline.
        /// </summary>
        public void FinishChat()
        {
            if (AppThemeProperties.CurrentConference.Push.Active && _deviceToken != null)
            {
                Manager.UnregisterForPush(_deviceToken, DeviceOS.Android);
            }

            Manager?.GoOffline();
        }

        /// <summary>
        /// Awaits the cached loading task for the partner; if the entry was never created or was
        /// already pruned by the timeout, starts GetChannel now and caches it.
        /// </summary>
        public async Task<ChatChannelView> OpenChat(Guid chatPartnerId)
        {
            if (! _channelsForReceivedMessages.ContainsKey(chatPartnerId))
            {
                LogUtil.Error(nameof(AndroidChatHelper), $"OpenChat({chatPartnerId}): Could not open chat after user clicked on the " +
                                                            $"banner because the channel was not available anymore.\n" +
                                                            $"Will load the channel now resulting in a delay for the user.");

                _channelsForReceivedMessages[chatPartnerId] = new Tuple<DateTime, Task<ChatChannelView>>(DateTime.UtcNow, Manager.GetChannel(chatPartnerId));
            }

            return await _channelsForReceivedMessages[chatPartnerId].Item2;
        }

        /// <summary>
        /// Always replaces any cached entry with a fresh GetOrCreateAndUpdateChannel task and
        /// starts the pruning chain if it is idle. It then awaits through OpenChat, which finds the
        /// entry just stored.
        /// </summary>
        public async Task OpenOrCreateChat(Guid chatPartnerId, string chatPartnerName)
        {
            _channelsForReceivedMessages[chatPartnerId] = new Tuple<DateTime, Task<ChatChannelView>>(DateTime.UtcNow, Manager.GetOrCreateAndUpdateChannel(chatPartnerId, chatPartnerName, null));

            if (! _channelTimeoutTimerActive)
            {
                _channelTimeoutTimerActive = true;
                // The extra 500 ms makes an entry added now at least 25 000 ms old when the check
                // runs, so it is removed on that first pass.
                MainLooperHandler.PostDelayed(CheckLoadedChannelTimeout, 500 + LOADED_CHANNEL_TIMEOUT);
            }

            await OpenChat(chatPartnerId);
        }

        #endregion


        #region Event Handlers

        private async void Manager_MessageReceived(object sender, MessageReceivedEventArgs e)
        {
            if (_userGuid == e.MessageView.SenderId)
            {
                // we also receive messages sent by user
                return;
            }

            // When the chat room with this sender is open, the message is handed to it on the UI
            // thread and nothing else happens: no unread mark, no banner, no cache entry.
            if (_chatRoomActivity != null && _chatRoomActivity.ChatChannel.FK_ChatPartner == e.MessageView.SenderId)
            {
                MainLooperHandler.Post(() =>
                {
                    _chatRoomActivity.MessageReceived(e);
                });

                return;
            }

            // Otherwise the message is marked unread. The overview reloads if it is registered; if
            // not, a banner is shown over the running activity. With no running activity, nothing
            // more is done.
            await Manager.NewUnreadMessage(e.MessageView.SenderId);

            if (_chatsOverviewActivity != null)
            {
                MainLooperHandler.Post(() =>
                {
                    _chatsOverviewActivity.ReloadChatChannels();
                });
            }
            else if (App.RunningActivity != null)
            {
                Android.Graphics.Color bgColor = EventColors.CreateColor(AppThemeProperties.CurrentConference.Color.C1);
                Android.Graphics.Color textColor = EventColors.CreateColor(AppThemeProperties.CurrentConference.Color.T1);
                var chatRoomLink = $"fenlarix://chat?{QUERY_CHAT_PARTNER_ID_KEY}={e.MessageView.SenderId}";

                // Cuts the banner text to at most 90 characters, then back to the last space when
                // the message is longer. Example: for a 100-character message whose last space in
                // the first 90 is at index 84, maxLen becomes 85, 85 characters are kept, and "
                // ..." is appended. If there is no space, maxLen is 0 and the 90-character cut
                // stays. A message of 90 characters or fewer is shown whole, without an ellipsis.
                int maxLen = System.Math.Min(90, e.MessageView.Message.Length);
                string msgSubstring = e.MessageView.Message.Substring(0, maxLen);

                maxLen = msgSubstring.LastIndexOf(' ') + 1;

                if (maxLen > 0 && msgSubstring.Length < e.MessageView.Message.Length)
                {
                    msgSubstring = e.MessageView.Message.Substring(0, maxLen);
                }

                string msg = e.MessageView.SenderName + ": " + msgSubstring + (e.MessageView.Message.Length > msgSubstring.Length ? " ..." : "");

                // Tapping the banner runs the deep link action with the chat URL carrying the
                // sender id.
                var actions = new Dictionary<string, ActionValue>();
                actions.Add("deep_link_action", ActionValue.Wrap(chatRoomLink));

                InAppMessage.Builder builder = new InAppMessage.Builder();

                // Background and text colours come from the conference theme colours C1 and T1;
                // the banner shows at the bottom for the 15-second duration.
                var inAppMessage = builder.SetAlert(msg)
                                 .SetDuration(Long.ValueOf(MESSAGE_RECEIVED_NOTIFICATION_DURATION))
                                 .SetPosition(InAppMessage.PositionBottom)
                                 .SetPrimaryColor(Integer.ValueOf(bgColor.ToArgb()))
                                 .SetSecondaryColor(Integer.ValueOf(textColor.ToArgb()))
                                 .SetClickActionValues(actions)
                                 .Create();

                // Posted to the UI thread, so the banner attaches to whatever App.RunningActivity
                // is when the callback runs.
                MainLooperHandler.Post(() =>
                {
                    UAirship.Shared().InAppMessageManager.PendingMessage = inAppMessage;
                    UAirship.Shared().InAppMessageManager.ShowPendingMessage(App.RunningActivity);
                });

                // If a load for this sender is already cached, only its timestamp is refreshed,
                // keeping it for another timeout window. Otherwise a load is started, passing this
                // message, so a banner tap can await it through OpenChat.
                if (_channelsForReceivedMessages.ContainsKey(e.MessageView.SenderId))
                {
                    _channelsForReceivedMessages[e.MessageView.SenderId] = new Tuple<DateTime, Task<ChatChannelView>>(DateTime.UtcNow,
                                                                                                    _channelsForReceivedMessages[e.MessageView.SenderId].Item2);
                }
                else
                {
                    _channelsForReceivedMessages[e.MessageView.SenderId] = new Tuple<DateTime, Task<ChatChannelView>>(DateTime.UtcNow,
                                                                        Manager.GetOrCreateAndUpdateChannel(e.MessageView.SenderId, e.MessageView.SenderName, e.MessageView));
                }


                // Starts the pruning chain only if none is pending.
                if (!_channelTimeoutTimerActive)
                {
                    _channelTimeoutTimerActive = true;
                    MainLooperHandler.PostDelayed(CheckLoadedChannelTimeout, 500 + LOADED_CHANNEL_TIMEOUT);
                }
            }
        }

        /// <summary>
        /// Collects the expired keys first, because the dictionary cannot be changed while its keys
        /// are enumerated. The method reschedules itself while any entry remains; otherwise it
        /// clears the flag so the next entry added starts a new chain. Example: an entry stamped at
        /// 0 s and checked at 25.5 s is removed.
        /// </summary>
        private void CheckLoadedChannelTimeout()
        {
            List<Guid> toRemove = new List<Guid>();

            foreach (Guid chatPartnerId in _channelsForReceivedMessages.Keys)
            {
                if ((DateTime.UtcNow - _channelsForReceivedMessages[chatPartnerId].Item1).TotalMilliseconds >= LOADED_CHANNEL_TIMEOUT)
                {
                    toRemove.Add(chatPartnerId);
                }
            }

            for (int i = 0; i < toRemove.Count; ++ i)
            {
                _channelsForReceivedMessages.Remove(toRemove[i]);
            }

            if (_channelsForReceivedMessages.Count > 0)
            {
                MainLooperHandler.PostDelayed(CheckLoadedChannelTimeout, 500 + LOADED_CHANNEL_TIMEOUT);
            }
            else
            {
                _channelTimeoutTimerActive = false;
            }
        }

        #endregion
    }
}
