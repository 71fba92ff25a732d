/*
 * Wraps a Pubnub client for one user's chat: subscribing to a channel or channel group, publishing
 * messages, loading history and registering devices for push. Incoming messages arrive through the
 * subscribe callback, are turned into ChatMessageView objects, and are passed on through
 * MessageReceived. History results are passed on through HistoryReceived. Subscribe stores the
 * channel and group names so that the parameterless Unsubscribe can later choose the matching
 * Pubnub overload. Most error and status callbacks do nothing or only write a debug line.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using PubNubMessaging.Core;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using fenlarix.shared.Entities;


namespace fenlarix.shared.DataAccessLayer
{
 internal class ChatAccess
    {
        /// <summary>
        /// Created once in the constructor and used by every operation; Pubnub calls the private
        /// callbacks below.
        /// </summary>
        Pubnub pubnub;
        Guid userId;
        /// <summary>
        /// Set as soon as a subscribe request is issued, not when the connect callback fires, and
        /// cleared by either private Unsubscribe.
        /// </summary>
        bool isSubscribed;
        string subscribedChannelName;
        /// <summary>
        /// Only the two-argument Subscribe sets this; Unsubscribe() uses the group overload when it
        /// is non-empty.
        /// </summary>
        string subscribedChannelGroupName;

        internal class MessageReceivedEventArgs : EventArgs
        {
            internal ChatMessageView Message { get; private set; }

            internal MessageReceivedEventArgs(ChatMessageView message)
            {
                Message = message;
            }
        }

        internal EventHandler<MessageReceivedEventArgs> MessageReceived;

        internal class HistoryReceivedEventArgs : EventArgs
        {
            internal List<ChatMessageView> Messages { get; private set; }
             
            internal HistoryReceivedEventArgs(List<ChatMessageView> messages)
            {
                Messages = messages;
            }
        }

        internal EventHandler<HistoryReceivedEventArgs> HistoryReceived;

        internal ChatAccess (Guid userId)
        {
            this.userId = userId;
            // Publish and subscribe keys come from the current conference's push settings.
            pubnub = new Pubnub(AppThemeProperties.CurrentConference.Push.PubnubPublishKey, AppThemeProperties.CurrentConference.Push.PubnubSubscriptionKey, "", "", true);
            // Using the user's Guid as the Pubnub UUID ties this connection to that user.
            pubnub.ChangeUUID(userId.ToString());
        }

        internal bool IsSubscribed
        {
            get
            {
                return isSubscribed;
            }
        }
        internal void Time ()
        {
            pubnub.Time<string>(DisplayTimeReturnMessage, DisplayTimeErrorMessage);
        }

        internal void AddChannelToGroup(string channelName, string groupName)
        {
            pubnub.AddChannelsToChannelGroup(new string[] { channelName }, groupName, AddChannelToGroupUserCallback, AddChannelToGroupErrorCallback);
        }

        /// <summary>
        /// Converts startTime to a Pubnub timestamp and requests history from that point; results
        /// reach HistoryCallback, not the caller.
        /// </summary>
        internal void GetHistoy(string channel, DateTime startTime)
        {
            long start = ToPubnubTimestamp(startTime);
            pubnub.DetailedHistory<string>(channel, start, HistoryCallback,  HistoryErrorCallback, true);
        }

        internal void RegisterForPush(string channel, string pushtoken, PushTypeService serviceType)
        {
            pubnub.RegisterDeviceForPush<string>(channel, serviceType, pushtoken, PushRegisteredCallback, PushRegistrationErrorCallback);
        }

        internal void UnregisterForPush(string channel, string pushtoken, PushTypeService serviceType)
        {
            pubnub.UnregisterDeviceForPush(serviceType, pushtoken, PushUnregisteredCallback, PushUnregistrationErrorCallback);
        }

        internal void Subscribe (string channel)
        {
            pubnub.Subscribe<string>(channel, DisplaySubscribeReturnMessage, DisplaySubscribeConnectStatusMessage, DisplaySubscribeErrorMessage);
            isSubscribed = true;
            subscribedChannelName = channel;
        }

        internal void Subscribe(string channel, string channelGroup)
        {
            pubnub.Subscribe<string>(channel, channelGroup, DisplaySubscribeReturnMessage, DisplaySubscribeConnectStatusMessage, DisplaySubscribeErrorMessage);
            isSubscribed = true;
            subscribedChannelName = channel;
            subscribedChannelGroupName = channelGroup;
        }

        /// <summary>
        /// Returns the message built locally right away, so the caller can show it before Pubnub
        /// confirms delivery; the publish itself runs on the thread pool.
        /// </summary>
        internal ChatMessageView Publish (string channel, string message, string senderName)
        {
            // Id, sender and UTC send time are set here, so receivers get the same Id and time
            // that the sender sees.
            ChatMessageView messageView = new ChatMessageView() { Id = Guid.NewGuid(), SenderId = userId, SenderName = senderName, Message = message, SendTime = DateTime.UtcNow, ChannelName = channel};

            string serializedView = JsonConvert.SerializeObject(messageView);

            System.Threading.Tasks.Task.Run(() =>
            {
                pubnub.Publish<string>(channel, messageView, DisplayPublishReturnMessage, DisplayPublishErrorMessage);
            });            

            return messageView;
        }

        /// <summary>
        /// Does nothing unless a Subscribe call came first; chooses the overload based on whether a
        /// channel group was stored.
        /// </summary>
        internal void Unsubscribe ()
        {
            if (isSubscribed)
            {
                if (string.IsNullOrEmpty(subscribedChannelGroupName))
                {
                    Unsubscribe(subscribedChannelName);
                }
                else
                {
                    Unsubscribe(subscribedChannelName, subscribedChannelGroupName);
                }
                
            }
        }

        #region Callbacks


        void Unsubscribe (string channel)
        {
            pubnub.Unsubscribe<string>(channel, DisplaySubscribeReturnMessage, DisplaySubscribeConnectStatusMessage, DisplayUnsubscribeDisconnectMessage, DisplayUnsubscribeErrorMessage);
            isSubscribed = false;
        }

        void Unsubscribe(string channel, string channelGroup)
        {
            pubnub.Unsubscribe<string>(channel, channelGroup, DisplaySubscribeReturnMessage, DisplaySubscribeConnectStatusMessage, DisplayUnsubscribeDisconnectMessage, DisplayUnsubscribeErrorMessage);
            isSubscribed = false;
        }

        void AddChannelToGroupUserCallback(object obj)
        {
            Debug.WriteLine("joined channel group");
        }

        void AddChannelToGroupErrorCallback(PubnubClientError pubnubError)
        {
            Debug.WriteLine("error");
        }

        /// <summary>
        /// Always raises HistoryReceived, with an empty list when result is null, empty or
        /// whitespace.
        /// </summary>
        void HistoryCallback (string result)
        {
            List<ChatMessageView> messages = new List<ChatMessageView>();
            if (!string.IsNullOrEmpty(result) && !string.IsNullOrEmpty(result.Trim()))
            {
            
                // Element 0 of the parsed response holds the array of messages; elements 1 and 2
                // are read as the start and end timestamps.
                List<object> messageList = pubnub.JsonPluggableLibrary.DeserializeToListOfObject(result);
                if (messageList != null && messageList.Count > 0)
                {
                    object[] data = pubnub.JsonPluggableLibrary.ConvertToObjectArray(messageList[0]);
                    if (data != null)
                    {
                        for (int i = 0; i < data.Length; i++)
                        {
                            // Each entry is turned back into text and deserialized with Json.NET
                            // into a ChatMessageView.
                            ChatMessageView message = JsonConvert.DeserializeObject<ChatMessageView>(data[i].ToString());
                           
                            messages.Add(message);
                        }
                    }
                }
                long startTime = long.Parse(messageList[1].ToString());
                long endTime = long.Parse(messageList[2].ToString());
            }

            HistoryReceived?.Invoke(this, new HistoryReceivedEventArgs(messages));
        }

        void HistoryErrorCallback (PubnubClientError err)
        {

        }

        void DisplayTimeReturnMessage(string result) {
        }

        /// <summary>
        /// Handles live messages: element 0 of the parsed payload is read as a JObject, and each
        /// known property is copied only if its key is present, so missing fields keep their
        /// default values.
        /// </summary>
        void DisplaySubscribeReturnMessage(string result) {
            if (!string.IsNullOrEmpty(result) && !string.IsNullOrEmpty(result.Trim())) {
                List<object> _deserializedMessage = pubnub.JsonPluggableLibrary.DeserializeToListOfObject(result);
                if ((_deserializedMessage != null) && (_deserializedMessage.Count > 0) && (_deserializedMessage[0] != null)) {
                    JObject jsonMessage = _deserializedMessage[0] as JObject;
                    ChatMessageView message = new ChatMessageView();
                    JToken value;
                    // Keys come from GetMemberName, so the JSON property names follow the C#
                    // property names used when Publish serialized the view.
                    if (jsonMessage.TryGetValue(GetMemberName<ChatMessageView, string>(view=>view.ChannelName), out value)) {
                        message.ChannelName = value.ToString();
                    }
                    if (jsonMessage.TryGetValue(GetMemberName<ChatMessageView, Guid>(view => view.Id), out value)) {
                        message.Id = value.ToObject<Guid>();
                    }
                    if (jsonMessage.TryGetValue(GetMemberName<ChatMessageView, string>(view => view.Message), out value)) {
                        message.Message = value.ToString();
                    }
                    if (jsonMessage.TryGetValue(GetMemberName<ChatMessageView, Guid>(view => view.SenderId), out value)) {
                        message.SenderId = value.ToObject<Guid>();
                    }
                    if (jsonMessage.TryGetValue(GetMemberName<ChatMessageView, string>(view => view.SenderName), out value)) {
                        message.SenderName = value.ToString();
                    }
                    if (jsonMessage.TryGetValue(GetMemberName<ChatMessageView, DateTime>(view => view.SendTime), out value)) {
                        message.SendTime = value.ToObject<DateTime>();
                    }

                    MessageReceived?.Invoke(this, new MessageReceivedEventArgs(message));
                }
            }
        }

        /// <summary>
        /// The lambda body must be a plain member access such as view =&gt; view.Id; any other
        /// expression makes the cast to MemberExpression throw InvalidCastException.
        /// </summary>
        static string GetMemberName<T, TValue>(System.Linq.Expressions.Expression<Func<T, TValue>> memberAccess) {
            return ((System.Linq.Expressions.MemberExpression)memberAccess.Body).Member.Name;
        }

        void DisplaySubscribeConnectStatusMessage(string result) {
        }

        void DisplayPublishReturnMessage(string result) {
        }

        void DisplayUnsubscribeDisconnectMessage(string result) {
        }

        void DisplayTimeErrorMessage(PubnubClientError pubnubError) {
        }

        void DisplaySubscribeErrorMessage(PubnubClientError pubnubError) {
        }

        void DisplayUnsubscribeErrorMessage(PubnubClientError pubnubError) {
        }

        void DisplayPublishErrorMessage(PubnubClientError pubnubError) {
        }

        void DisplayHistoryErrorMessage(PubnubClientError pubnubError) {
        }

        void PushRegisteredCallback (string msg)
        {
            Debug.WriteLine("Push registered");
        }

        void PushRegistrationErrorCallback (PubnubClientError pubnubError)
        {
            Debug.WriteLine("Push reg error");
        }

        void PushUnregisteredCallback (object obj)
        {
            Debug.WriteLine("unregistered");
        }

        void PushUnregistrationErrorCallback (PubnubClientError pubnubError)
        {

        }

        #endregion

        /// <summary>
        /// Converts a DateTime into units of 10,000,000 per second since
        /// SharedLayerConstants.UnixReferenceDate; for example, 1.5 seconds after that date gives
        /// 1.5 × 10,000,000 = 15,000,000.
        /// </summary>
        long ToPubnubTimestamp(DateTime dateTime)
        {
            TimeSpan t = dateTime - SharedLayerConstants.UnixReferenceDate;
            // Converting through double seconds and truncating to long can lose sub-tick precision
            // for distant dates.
            long timestamp = (long)(t.TotalSeconds * 10000000);
            return timestamp;
        }

        /// <summary>
        /// Inverse of ToPubnubTimestamp: 15,000,000 × 0.0000001 = 1.5 seconds added to the
        /// reference date.
        /// </summary>
        DateTime ToDatetime(long pubnubTimestamp)
        {
            double timeInSeconds = pubnubTimestamp * 0.0000001;
            DateTime dateTime = SharedLayerConstants.UnixReferenceDate + TimeSpan.FromSeconds(timeInSeconds);
            return dateTime;
        }
    }
}
