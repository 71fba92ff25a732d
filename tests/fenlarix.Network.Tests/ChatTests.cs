/*
 * Each test builds one ChatManager per user through Device, each with its own SQLite file in a
 * temporary folder, and starts a new BackendServer on the port taken from the URL that
 * NetworkTests sets. Until polls the publish/subscribe service's presence, history and push
 * endpoints to wait for asynchronous effects, and Next turns a single event into an awaited task
 * with a 10 second limit. Dispose takes the managers offline, stops the server, pauses, closes the
 * databases and removes the files, in that order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.Json.Nodes;
using System.Threading;
using System.Threading.Tasks;
using Backend;
using fenlarix.shared.BusinessLayer;
using fenlarix.shared.DataLayer;
using fenlarix.shared.Entities;
using Microsoft.AspNetCore.Builder;
using SQLite.Net;
using SQLite.Net.Async;
using SQLite.Net.Platform.XamarinAndroid;
using Xunit;

namespace fenlarix.Network.Tests
{
    /// <summary>
    /// Chat through the ChatManagers of two users, each on a database of its own as on two devices (one shared
    /// database cannot serve two users: the conversation channel's row is keyed by its name, which both partners share,
    /// and each side takes the first invitation channel it finds). Both talk to the publish/subscribe service of the
    /// backend stand-in, started on loopback for every test with no stored messages.
    /// </summary>
    public class ChatTests : IDisposable
    {
        /// <summary>
        /// Fixed user ids; Anna's sorts before Ben's, which decides the order in the conversation
        /// channel name.
        /// </summary>
        static readonly Guid Anna = Guid.Parse("0a000000-0000-0000-0000-000000000001");
        static readonly Guid Ben = Guid.Parse("0a000000-0000-0000-0000-000000000002");
        /// <summary>
        /// The service's message file sits in the test output folder. It is deleted in both the
        /// constructor and Dispose, so a leftover file cannot carry messages into a test.
        /// </summary>
        static readonly string Store = Path.Combine(AppContext.BaseDirectory, "pubsub.json");
        /// <summary>
        /// One HttpClient serves every poll in every test.
        /// </summary>
        static readonly HttpClient Http = new HttpClient();
        static readonly string Url;

        readonly string folder = Directory.CreateTempSubdirectory("fenlarix-chat-").FullName;
        readonly List<SQLiteConnectionWithLock> databases = new List<SQLiteConnectionWithLock>();
        readonly List<ChatManager> online = new List<ChatManager>();
        WebApplication server;

        static ChatTests()
        {
            // The backend URL is read once per process, so these tests use the one NetworkTests sets.
            RuntimeHelpers.RunClassConstructor(typeof(NetworkTests).TypeHandle);
            Url = Environment.GetEnvironmentVariable("FENLARIX_BACKEND_URL");
        }

        public ChatTests()
        {
            File.Delete(Store);
            // The server listens on the port of that URL, which is where the shared layer sends
            // its calls.
            server = BackendServer.Start(new Uri(Url).Port, out _);
        }

        public void Dispose()
        {
            // Managers go offline before the server is disposed.
            online.ForEach(manager => manager.GoOffline());
            server.DisposeAsync().AsTask().Wait();
            // Callbacks already handed out finish on their pool threads before the databases close.
            Thread.Sleep(200);
            databases.ForEach(db => db.Dispose());
            Directory.Delete(folder, true);
            File.Delete(Store);
        }

        async Task<ChatManager> Device(Guid user)
        {
            // The shared layer creates its tables once per process; each device here has a new database.
            typeof(SQLiteAsyncImplementation).GetField("isInitialized", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
            // Each user's database file is named after the user's id.
            var db = new SQLiteConnectionWithLock(new SQLitePlatformAndroid(), new SQLiteConnectionString(Path.Combine(folder, user + ".db3"), storeDateTimeAsTicks: false));
            databases.Add(db);
            var manager = new ChatManager(new SQLiteAsyncConnection(() => db), user);
            await manager.GetChannelList();
            return manager;
        }

        /// <summary>Goes online and waits until the service lists the user on the invitation channel.</summary>
        async Task GoOnline(ChatManager manager, Guid user)
        {
            // The manager is recorded before going online, so Dispose takes it offline even if the
            // wait below fails.
            online.Add(manager);
            await manager.GoOnline();
            // Waits until the presence response for the user's invitation channel contains the
            // user's id.
            await Until(() => Http.GetStringAsync(Url + "pubsub/presence/ch-user-" + user + "-invitation"), text => text.Contains(user.ToString()));
        }

        /// <summary>
        /// Reads up to 201 times, 50 ms apart, and returns the first value that satisfies done.
        /// Reads 0 to 199 pass the assertion; if read 200 still is not done, the assertion fails
        /// with "timed out".
        /// </summary>
        static async Task<T> Until<T>(Func<Task<T>> read, Func<T, bool> done)
        {
            for (var i = 0; ; i++)
            {
                var value = await read();
                if (done(value))
                    return value;
                Assert.True(i < 200, "timed out");
                await Task.Delay(50);
            }
        }

        /// <summary>
        /// The callback given to listen completes the task, and TrySetResult keeps the first value
        /// and ignores later ones. WaitAsync throws a TimeoutException if nothing arrives within 10
        /// seconds.
        /// </summary>
        static Task<T> Next<T>(Action<Action<T>> listen)
        {
            var next = new TaskCompletionSource<T>();
            listen(value => next.TrySetResult(value));
            return next.Task.WaitAsync(TimeSpan.FromSeconds(10));
        }

        static async Task<JsonNode> PushDevice(string token)
        {
            var response = await Http.GetAsync(Url + "pubsub/push/" + token);
            // A 404 means no device is registered for the token and yields null; any other
            // response is parsed as JSON.
            return response.StatusCode == HttpStatusCode.NotFound ? null : JsonNode.Parse(await response.Content.ReadAsStringAsync());
        }

        [Fact]
        public async Task BothPartnersNameTheConversationAlikeAndTheInvitationChannelIsNotListed()
        {
            var anna = await Device(Anna);
            var ben = await Device(Ben);
            await GoOnline(anna, Anna);
            // The smaller id comes first, whoever opens the room.
            var name = "ch-conversation-" + Anna + "_" + Ben;
            Assert.Equal(name, (await anna.GetOrCreateAndUpdateChannel(Ben, "Ben Hofmann")).ChannelName);
            Assert.Equal(name, (await ben.GetOrCreateAndUpdateChannel(Anna, "Anna Berger")).ChannelName);
            // Anna's channel list holds only the conversation with Ben, with no entry for her
            // invitation channel.
            Assert.Equal(new[] { Ben }, (await anna.GetChannelList()).Select(c => c.FK_ChatPartner));
        }

        [Fact]
        public async Task MessagesSentWhileOfflineUpdateTheRoomWhenGoingOnline()
        {
            var anna = await Device(Anna);
            var ben = await Device(Ben);
            var room = await anna.GetOrCreateAndUpdateChannel(Ben, "Ben Hofmann");
            await anna.SendMessage(room, "Are you there?", "Anna Berger");
            await anna.SendMessage(room, "Call me", "Anna Berger");
            // Both messages are waited for in the history of Ben's invitation channel before Ben
            // goes online.
            await Until(() => Http.GetStringAsync(Url + "pubsub/history/ch-user-" + Ben + "-invitation?start=0&reverse=true"), text => text.Contains("Call me") && text.Contains("Are you there?"));
            // The handler is attached before Ben goes online, so the update raised while he
            // connects is not missed.
            var updated = Next<ChatChannelView>(set => ben.ChannelGotNewMessage += (s, e) => set(e.Channel));
            await GoOnline(ben, Ben);
            var channel = await updated;
            // The channel's last message is the later of the two, "Call me".
            Assert.Equal((Anna, "Anna Berger", "Call me"), (channel.FK_ChatPartner, channel.ChatPartnerName, channel.LastMessage));
        }

        [Fact]
        public async Task UnreadCountsRiseUntilTheRoomIsOpened()
        {
            var ben = await Device(Ben);
            await ben.GetOrCreateAndUpdateChannel(Anna, "Anna Berger");
            await ben.NewUnreadMessage(Anna);
            await ben.NewUnreadMessage(Anna);
            // Two unread notices raise the count from 0 to 2.
            Assert.Equal(2, (await ben.GetChannel(Anna)).UnreadMessages);
            await ben.OpenedChannel(Anna);
            // Opening a channel for an unknown partner neither throws nor changes Anna's count.
            await ben.OpenedChannel(Guid.NewGuid());
            Assert.Equal(0, (await ben.GetChannel(Anna)).UnreadMessages);
        }

        [Fact]
        public async Task PushTokenGetsTheUsersMessagesUntilUnregistered()
        {
            var anna = await Device(Anna);
            var ben = await Device(Ben);
            anna.RegisterForPush("token-anna", ChatManager.DeviceOS.Android);
            var device = await Until(() => PushDevice("token-anna"), d => d != null);
            // An Android registration is stored with type GCM and exactly one channel: the user's
            // invitation channel.
            Assert.Equal(("GCM", "ch-user-" + Anna + "-invitation"), ((string)device["type"], (string)device["channels"].AsArray().Single()));
            await ben.SendMessage(await ben.GetOrCreateAndUpdateChannel(Anna, "Anna Berger"), "See you at 3", "Ben Hofmann");
            // Waits until the push record lists a sent message, then reads the data of that single
            // message.
            var data = (await Until(() => PushDevice("token-anna"), d => d["sent"].AsArray().Count > 0))["sent"].AsArray().Single()["data"];
            Assert.Equal(("See you at 3", Ben.ToString()), ((string)data["body"], (string)data["chat_partner_id"]));
            anna.UnregisterForPush("token-anna", ChatManager.DeviceOS.Android);
            // After unregistering, the push endpoint answers 404 for the token.
            await Until(() => PushDevice("token-anna"), d => d == null);
        }
    }
}
