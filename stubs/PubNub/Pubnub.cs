// Replacement for the PubNub C# client (not served by NuGet): the members DataAccessLayer/ChatAccess.cs calls.
// For now the calls reach no service and no callback runs; the chat issue connects them to the backend stand-in.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace PubNubMessaging.Core
{
    public enum PushTypeService { None, GCM, APNS }

    public class PubnubClientError
    {
        public string Message { get; set; }
    }

    /// <summary>
    /// Reads PubNub's JSON replies: arrays become lists of their elements (objects stay JObject).
    /// </summary>
    public class JsonPluggableLibrary
    {
        public List<object> DeserializeToListOfObject(string json)
        {
            return JArray.Parse(json).Select(token => token is JValue value ? value.Value : (object)token).ToList();
        }

        public object[] ConvertToObjectArray(object array)
        {
            return (array as JArray)?.Cast<object>().ToArray();
        }
    }

    public class Pubnub
    {
        public Pubnub(string publishKey, string subscribeKey, string secretKey, string cipherKey, bool sslOn)
        {
            JsonPluggableLibrary = new JsonPluggableLibrary();
        }

        public JsonPluggableLibrary JsonPluggableLibrary { get; }

        public string SessionUUID { get; private set; }

        public void ChangeUUID(string uuid)
        {
            SessionUUID = uuid;
        }

        public void Time<T>(Action<T> userCallback, Action<PubnubClientError> errorCallback)
        {
        }

        public void AddChannelsToChannelGroup(string[] channels, string group, Action<object> userCallback, Action<PubnubClientError> errorCallback)
        {
        }

        public void DetailedHistory<T>(string channel, long start, Action<T> userCallback, Action<PubnubClientError> errorCallback, bool reverse)
        {
        }

        public void RegisterDeviceForPush<T>(string channel, PushTypeService pushType, string pushToken, Action<T> userCallback, Action<PubnubClientError> errorCallback)
        {
        }

        public void UnregisterDeviceForPush(PushTypeService pushType, string pushToken, Action<object> userCallback, Action<PubnubClientError> errorCallback)
        {
        }

        public void Subscribe<T>(string channel, Action<T> userCallback, Action<T> connectCallback, Action<PubnubClientError> errorCallback)
        {
            Subscribe(channel, "", userCallback, connectCallback, errorCallback);
        }

        public void Subscribe<T>(string channel, string channelGroup, Action<T> userCallback, Action<T> connectCallback, Action<PubnubClientError> errorCallback)
        {
        }

        public void Publish<T>(string channel, object message, Action<T> userCallback, Action<PubnubClientError> errorCallback)
        {
        }

        public void Unsubscribe<T>(string channel, Action<T> userCallback, Action<T> connectCallback, Action<T> disconnectCallback, Action<PubnubClientError> errorCallback)
        {
            Unsubscribe(channel, "", userCallback, connectCallback, disconnectCallback, errorCallback);
        }

        public void Unsubscribe<T>(string channel, string channelGroup, Action<T> userCallback, Action<T> connectCallback, Action<T> disconnectCallback, Action<PubnubClientError> errorCallback)
        {
        }
    }
}
