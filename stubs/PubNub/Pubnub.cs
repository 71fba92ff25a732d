// Replacement for the PubNub C# client (not served by NuGet): the members DataAccessLayer/ChatAccess.cs calls, talking to the backend stand-in's /pubsub/ service.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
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

    /// <summary>
    /// Finds the service at FENLARIX_BACKEND_URL + "pubsub/" (read when the client is made; unset, every call reports an
    /// error). Every call returns at once; its callbacks run later on a pool thread, as the real client's do. Subscribing
    /// long-polls the service in one loop for all subscribed channels and groups; a message reaches the callbacks of its
    /// channel (or, failing that, of its group) as [message, "timetoken", "channel"] or [message, "timetoken", "group",
    /// "channel"]. When the service cannot be reached the loop reports the error and tries again a second later.
    /// The keys are not used: the service has one key space.
    /// </summary>
    public class Pubnub
    {
        static readonly HttpClient Http = new HttpClient { Timeout = TimeSpan.FromMinutes(1) };

        readonly string service;
        readonly object gate = new object();
        readonly Dictionary<string, Listener> channels = new Dictionary<string, Listener>();
        readonly Dictionary<string, Listener> groups = new Dictionary<string, Listener>();
        readonly List<Action> connects = new List<Action>();
        CancellationTokenSource poll;
        long timetoken;

        class Listener
        {
            public Action<string> Message;
            public Action<PubnubClientError> Error;
        }

        public Pubnub(string publishKey, string subscribeKey, string secretKey, string cipherKey, bool sslOn)
        {
            JsonPluggableLibrary = new JsonPluggableLibrary();
            string url = Environment.GetEnvironmentVariable("FENLARIX_BACKEND_URL");
            service = url == null ? null : url.TrimEnd('/') + "/pubsub/";
        }

        public JsonPluggableLibrary JsonPluggableLibrary { get; }

        public string SessionUUID { get; private set; }

        public void ChangeUUID(string uuid)
        {
            SessionUUID = uuid;
        }

        public void Time<T>(Action<T> userCallback, Action<PubnubClientError> errorCallback)
        {
            Call(HttpMethod.Get, "time", null, userCallback, errorCallback);
        }

        public void AddChannelsToChannelGroup(string[] channels, string group, Action<object> userCallback, Action<PubnubClientError> errorCallback)
        {
            Call(HttpMethod.Post, "groups/" + Escape(group) + "?add=" + Escape(string.Join(",", channels)), null, userCallback, errorCallback);
        }

        /// <summary>
        /// Answers [messages[], first timetoken, last timetoken] for the messages after start (at most 100: the oldest when
        /// reverse is set, else the newest).
        /// </summary>
        public void DetailedHistory<T>(string channel, long start, Action<T> userCallback, Action<PubnubClientError> errorCallback, bool reverse)
        {
            Call(HttpMethod.Get, "history/" + Escape(channel) + "?start=" + start + "&reverse=" + reverse.ToString().ToLowerInvariant(), null, userCallback, errorCallback);
        }

        public void RegisterDeviceForPush<T>(string channel, PushTypeService pushType, string pushToken, Action<T> userCallback, Action<PubnubClientError> errorCallback)
        {
            Call(HttpMethod.Post, "push/" + Escape(pushToken) + "?type=" + pushType + "&add=" + Escape(channel), null, userCallback, errorCallback);
        }

        public void UnregisterDeviceForPush(PushTypeService pushType, string pushToken, Action<object> userCallback, Action<PubnubClientError> errorCallback)
        {
            Call(HttpMethod.Delete, "push/" + Escape(pushToken), null, userCallback, errorCallback);
        }

        public void Subscribe<T>(string channel, Action<T> userCallback, Action<T> connectCallback, Action<PubnubClientError> errorCallback)
        {
            Subscribe(channel, "", userCallback, connectCallback, errorCallback);
        }

        /// <summary>
        /// Adds the channel and group (either may be empty) to the subscription; connectCallback gets [1, "Connected",
        /// name] for each once the service has answered.
        /// </summary>
        public void Subscribe<T>(string channel, string channelGroup, Action<T> userCallback, Action<T> connectCallback, Action<PubnubClientError> errorCallback)
        {
            Listener listener = new Listener { Message = text => userCallback?.Invoke((T)(object)text), Error = errorCallback };
            lock (gate)
            {
                foreach (string name in Names(channel))
                {
                    channels[name] = listener;
                }
                foreach (string name in Names(channelGroup))
                {
                    groups[name] = listener;
                }
                connects.AddRange(Names(channel).Concat(Names(channelGroup)).Select(name => (Action)(() => connectCallback?.Invoke((T)(object)new JArray(1, "Connected", name).ToString(Formatting.None)))));
            }
            Restart();
        }

        public void Publish<T>(string channel, object message, Action<T> userCallback, Action<PubnubClientError> errorCallback)
        {
            Call(HttpMethod.Post, "publish/" + Escape(channel) + "?uuid=" + Escape(SessionUUID), JsonConvert.SerializeObject(message), userCallback, errorCallback);
        }

        public void Unsubscribe<T>(string channel, Action<T> userCallback, Action<T> connectCallback, Action<T> disconnectCallback, Action<PubnubClientError> errorCallback)
        {
            Unsubscribe(channel, "", userCallback, connectCallback, disconnectCallback, errorCallback);
        }

        /// <summary>
        /// Drops the channel and group from the subscription at once (no message of theirs is delivered afterwards),
        /// tells the service the UUID left them, and gives disconnectCallback [0, "Unsubscribed from name", name] for each.
        /// </summary>
        public void Unsubscribe<T>(string channel, string channelGroup, Action<T> userCallback, Action<T> connectCallback, Action<T> disconnectCallback, Action<PubnubClientError> errorCallback)
        {
            List<string> left = new List<string>();
            lock (gate)
            {
                left.AddRange(Names(channel).Where(channels.Remove));
                left.AddRange(Names(channelGroup).Where(groups.Remove));
            }
            Restart();
            Call<T>(HttpMethod.Get, "leave?channel=" + Escape(channel) + "&group=" + Escape(channelGroup) + "&uuid=" + Escape(SessionUUID), null, null, errorCallback);
            Task.Run(() => left.ForEach(name => disconnectCallback?.Invoke((T)(object)new JArray(0, "Unsubscribed from " + name, name).ToString(Formatting.None))));
        }

        static string[] Names(string names)
        {
            return (names ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
        }

        static string Escape(string text)
        {
            return Uri.EscapeDataString(text ?? "");
        }

        async Task<string> Send(HttpMethod method, string path, string body, CancellationToken token)
        {
            if (service == null)
            {
                throw new InvalidOperationException("FENLARIX_BACKEND_URL is not set, so the publish/subscribe service cannot be reached.");
            }
            HttpRequestMessage request = new HttpRequestMessage(method, service + path);
            if (body != null)
            {
                request.Content = new StringContent(body, Encoding.UTF8, "application/json");
            }
            HttpResponseMessage response = await Http.SendAsync(request, token);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadAsStringAsync(token);
        }

        void Call<T>(HttpMethod method, string path, string body, Action<T> userCallback, Action<PubnubClientError> errorCallback)
        {
            Task.Run(async () =>
            {
                string reply;
                try
                {
                    reply = await Send(method, path, body, CancellationToken.None);
                }
                catch (Exception e)
                {
                    errorCallback?.Invoke(new PubnubClientError { Message = e.Message });
                    return;
                }
                userCallback?.Invoke((T)(object)reply);
            });
        }

        /// <summary>
        /// Ends the current subscribe loop and starts one for the channels and groups now subscribed, from the last
        /// timetoken (0 before the first answer: the service then only answers its time).
        /// </summary>
        void Restart()
        {
            CancellationTokenSource next;
            lock (gate)
            {
                poll?.Cancel();
                poll = next = channels.Count + groups.Count == 0 ? null : new CancellationTokenSource();
            }
            if (next != null)
            {
                Task.Run(() => Listen(next.Token));
            }
        }

        async Task Listen(CancellationToken stop)
        {
            while (true)
            {
                string path;
                lock (gate)
                {
                    path = "subscribe?channel=" + Escape(string.Join(",", channels.Keys)) + "&group=" + Escape(string.Join(",", groups.Keys)) + "&tt=" + timetoken + "&uuid=" + Escape(SessionUUID);
                }
                JObject reply;
                try
                {
                    // Dates inside messages stay as sent: the callbacks get them back in the same text.
                    reply = JObject.Load(new JsonTextReader(new StringReader(await Send(HttpMethod.Get, path, null, stop))) { DateParseHandling = DateParseHandling.None });
                }
                catch (Exception e)
                {
                    if (stop.IsCancellationRequested)
                    {
                        return;
                    }
                    List<Listener> listeners;
                    lock (gate)
                    {
                        listeners = channels.Values.Concat(groups.Values).Distinct().ToList();
                    }
                    listeners.ForEach(listener => listener.Error?.Invoke(new PubnubClientError { Message = e.Message }));
                    if (service == null)
                    {
                        return;
                    }
                    await Task.Delay(1000, stop).ContinueWith(task => { });
                    continue;
                }
                List<Action> deliveries = new List<Action>();
                lock (gate)
                {
                    if (stop.IsCancellationRequested)
                    {
                        return;
                    }
                    timetoken = (long)reply["t"];
                    deliveries.AddRange(connects);
                    connects.Clear();
                    foreach (JToken message in reply["m"])
                    {
                        string channel = (string)message["c"], group = (string)message["g"];
                        Listener listener = group == null ? channels.GetValueOrDefault(channel) : groups.GetValueOrDefault(group);
                        JArray text = group == null ? new JArray(message["d"], message["t"].ToString(), channel) : new JArray(message["d"], message["t"].ToString(), group, channel);
                        if (listener != null)
                        {
                            deliveries.Add(() => listener.Message(text.ToString(Formatting.None)));
                        }
                    }
                }
                deliveries.ForEach(delivery => delivery());
            }
        }
    }
}
