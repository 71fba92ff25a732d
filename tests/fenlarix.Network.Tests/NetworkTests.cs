/*
 * Tests call the shared layer's managers against a BackendServer on a loopback port chosen once
 * per process, with a new SQLite file and data folder for every test. The static constructor
 * points the backend and probe URLs at that port and installs pass-through cryptography before any
 * test runs. The instance constructor sets the Android data folder, marks the device online,
 * starts the server, resets the table flag, opens the database and clears the current user.
 * Download chains LogIn and Conference2026 with the first download. The backend field exposes what
 * the server received, which is how posted evaluations and answers are checked.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using Android.App;
using Android.Net;
using Backend;
using fenlaRix.droid;
using fenlaRix.droid.data;
using fenlarix.shared;
using fenlarix.shared.BusinessLayer;
using fenlarix.shared.CustomExceptions;
using fenlarix.shared.DataAccessLayer;
using fenlarix.shared.DataLayer;
using fenlarix.shared.Entities;
using fenlarix.shared.Interfaces;
using fenlarix.shared.ServiceLayer;
using Microsoft.AspNetCore.Builder;
using SQLite.Net;
using SQLite.Net.Async;
using SQLite.Net.Platform.XamarinAndroid;
using Xunit;

// The shared layer keeps the signed-in user in static state, so the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace fenlarix.Network.Tests
{
    /// <summary>
    /// The shared layer's network calls through its managers and the app's AndroidRessourceManager,
    /// against the backend stand-in on loopback: each test has a fresh server and its own data folder.
    /// </summary>
    public class NetworkTests : IDisposable
    {
        /// <summary>
        /// The port is read from the environment by ChatTests too, so both classes share it.
        /// </summary>
        static readonly int Port = FreePort();
        static readonly Guid Conference = Guid.Parse("0e000000-0000-0000-0000-000000000001");
        static readonly Guid Summit = Guid.Parse("0e000000-0000-0000-0000-000000000002");

        readonly string folder = Directory.CreateTempSubdirectory("fenlarix-device-").FullName;
        readonly WebApplication server;
        readonly BackendServer backend;
        readonly SQLiteConnectionWithLock db;
        readonly SQLiteAsyncConnection conn;
        readonly AndroidRessourceManager files = new AndroidRessourceManager(Application.Context);

        static NetworkTests()
        {
            // Backend calls and the reachability probe go to the same server.
            Environment.SetEnvironmentVariable("FENLARIX_BACKEND_URL", "http://127.0.0.1:" + Port + "/");
            Environment.SetEnvironmentVariable("FENLARIX_PROBE_URL", "http://127.0.0.1:" + Port + "/");
            // With UTF-8 pass-through, a password encrypted by SetPasswortEncrypted is simply its
            // UTF-8 bytes.
            GenericService.Cryptography = new PlainCryptography();
        }

        public NetworkTests()
        {
            Android.Content.Context.DataFolder = folder;
            // Reset every time, because the offline test switches connectivity off.
            ConnectivityManager.Online = true;
            server = BackendServer.Start(Port, out backend);
            // The shared layer creates its tables once per process; here every test has a new database.
            typeof(SQLiteAsyncImplementation).GetField("isInitialized", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
            db = new SQLiteConnectionWithLock(new SQLitePlatformAndroid(), new SQLiteConnectionString(Path.Combine(folder, "FenlaRix.db3"), storeDateTimeAsTicks: false));
            conn = new SQLiteAsyncConnection(() => db);
            // The current user is static, so it is cleared here or a previous test's login would
            // carry over.
            GenericService.CurrentAppUser = null;
        }

        public void Dispose()
        {
            // The server stops before the database closes and the folder and its contents are
            // deleted.
            server.DisposeAsync().AsTask().Wait();
            db.Dispose();
            Directory.Delete(folder, true);
        }

        static int FreePort()
        {
            // Binding to port 0 lets the system pick a free port; the listener is then stopped so
            // the server can bind that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        class PlainCryptography : ICryptography
        {
            /// <summary>
            /// Encrypt and Decrypt are inverses: "abc" becomes the bytes 0x61 0x62 0x63 and back.
            /// </summary>
            public byte[] Encrypt(string text) => Encoding.UTF8.GetBytes(text);
            public string Decrypt(byte[] data) => Encoding.UTF8.GetString(data);
        }

        /// <summary>
        /// Records every progress value reported during a download.
        /// </summary>
        class Steps : IProgress<float>
        {
            public readonly List<float> Values = new List<float>();
            public void Report(float value) => Values.Add(value);
        }

        /// <summary>
        /// Builds a login request from an email and the password encrypted with the current
        /// GenericService.Cryptography.
        /// </summary>
        static AppUserView Credentials(string email, string password)
        {
            var user = new AppUserView { Email = email };
            user.SetPasswortEncrypted(password, GenericService.Cryptography);
            return user;
        }

        /// <summary>
        /// The defaults are Anna's credentials, which the server accepts.
        /// </summary>
        Task<AppUserView> LogIn(string email = "anna@events.example", string password = "anna-secret")
        {
            return new AppUserManager(conn).DoLogin(files, Credentials(email, password));
        }

        async Task<EventView> Conference2026()
        {
            // Single throws unless the updated list holds exactly one event with the conference
            // id.
            return (await new EventManager(conn).GetUpdatedEventList(files)).Single(e => e.id == Conference);
        }

        /// <summary>Logs in as Anna and runs the first download of the conference.</summary>
        async Task<EventView> Download(Steps steps = null)
        {
            await LogIn();
            EventView done = null;
            // The not-linked callback returns its argument, and the completion callback stores the
            // event. If completion is never reported, done stays null.
            await new InitialDownloadManager(conn).GetDataAsync(notLinked => notLinked, e => done = e, await Conference2026(), files, steps ?? new Steps(), await ReachabilityUtility.BuildReachabilityUtility());
            return done;
        }

        [Fact]
        public async Task LoadsTheAppUser()
        {
            var users = new AppUserManager(conn);
            // The first call fetches the app user from the server; the second call, without
            // fromOnline, returns the same id.
            var user = await users.GetAppUser(files, fromOnline: true);
            Assert.Equal("app@events.example", user.Email);
            Assert.NotEqual(Guid.Empty, user.id);
            Assert.Equal(user.id, (await users.GetAppUser(files)).id);
        }

        [Fact]
        public async Task LogsInAndRefusesAWrongPassword()
        {
            var anna = await LogIn();
            Assert.Equal("Berger Consulting", anna.Company);
            Assert.True(File.Exists(AndroidStorage.ImagePathAppUser(Application.Context, anna)));
            // A wrong password throws InvalidCredentialException, and Anna stays the current user
            // both in memory and in the database.
            await Assert.ThrowsAsync<InvalidCredentialException>(() => LogIn("ben@events.example", "wrong"));
            Assert.Equal(anna.id, GenericService.CurrentAppUser.id);
            Assert.Equal(anna.id, (await new AppUserManager(conn).GetAppUser(files)).id);
        }

        [Fact]
        public async Task DownloadsTheEventListWithThePicturesOfOpenEvents()
        {
            var events = await new EventManager(conn).GetUpdatedEventList(files);
            // The ids are sorted before comparing, so the order of the event list does not matter.
            Assert.Equal(new[] { Conference, Summit }, events.Select(e => e.id).OrderBy(id => id));
            var open = events.Single(e => e.id == Conference);
            Assert.True(File.Exists(AndroidStorage.ImagePathBackground(Application.Context, open)));
            Assert.True(File.Exists(AndroidStorage.ImagePathLogo(Application.Context, open)));
            // Only the open conference gets pictures; no folder is created for the summit.
            Assert.False(Directory.Exists(AndroidStorage.EventPath(Application.Context, Summit.ToString())));
        }

        [Fact]
        public async Task EvaluationResultsArePostedOnTheNextUpdateRun()
        {
            var ev = await Download();
            var evaluation = await new EvaluateManager(conn).GetSessionEvaluation(ev);
            // Single requires exactly one text question in the first group.
            var question = evaluation.Groups[0].Questions.Single(q => q.Type == (int)QuestionType.Text);
            var results = new EvaluateResultViewManager(conn);
            foreach (var text in new[] { "Great", "Too short" })
            {
                // Each result gets its own id, which the answer references through
                // FK_EvaluateResult.
                var id = Guid.NewGuid();
                var answer = new AnswerView { id = Guid.NewGuid(), QuestionID = question.id, FK_EvaluateResult = id, Type = QuestionType.Text, AnswerText = text };
                await results.SaveEvaluateResult(new EvaluateResultView { id = id, EvaluateID = evaluation.id, Target = ev.id, Answers = new List<AnswerView> { answer } });
            }
            await new UpdateManager(conn).DownloadUpdatesFromBackend(ev);
            // The update run posts the stored results and removes them locally.
            Assert.Empty(await results.GetEvaluateResultList());
            Assert.Equal(new[] { "Great", "Too short" }, backend.EvaluationResults.Select(r => (string)r["Answers"][0]["AnswerText"]).OrderBy(t => t));
        }

        [Fact]
        public async Task UpdateRunFinishesCreatesOfEntriesTheServerNoLongerLists()
        {
            var ev = await Download();
            var gone = Guid.NewGuid().ToString();
            var kinds = new[] { "AppLocation", "Exhibitor", "News", "Speaker" };
            var updates = await Access.Create<UpdateAccess>(conn);
            // Adds one create update per kind for an id the server does not list.
            await updates.InsertOrReplaceUpdates(ev, kinds.Select(kind => new Update { id = Guid.NewGuid(), Enitiy = kind, EnitiyId = gone, EventId = ev.id.ToString(), CRUD = CRUD.create }).ToList());
            // ApplySilentUpdates returns the kinds it handled. Sorted, they must equal the kinds
            // array, which is already in alphabetical order.
            Assert.Equal(kinds, (await new UpdateManager(conn).ApplySilentUpdates(ev)).OrderBy(m => m));
            // The handled create updates are removed from the database.
            Assert.DoesNotContain(await updates.GetUpdatesFromDatabase(ev), u => u.EnitiyId == gone);
        }

        [Fact]
        public async Task DeletingAnEventKeepsItsRowAndListPictures()
        {
            var ev = await Download();
            await new EventManager(conn).DeleteSingleEvent(files, ev);
            // The event row remains but is no longer marked as downloaded.
            Assert.False((await new EventManager(conn).GetAllEvents(files)).Single(e => e.id == Conference).IsDownloaded);
            Assert.Empty(await new SessionManager(conn).GetSessionListTaskAsync(files, ev));
            Assert.Empty(await new NewsManager(conn).GetNewsList(ev));
            // Only the EventView and EventViewCustomerLogo picture folders remain under the
            // event's path.
            Assert.Equal(new[] { "EventView", "EventViewCustomerLogo" }, Directory.GetDirectories(AndroidStorage.EventPath(Application.Context, Conference.ToString())).Select(Path.GetFileName).OrderBy(n => n));
        }

        [Fact]
        public async Task ReadsTwitterMessages()
        {
            await LogIn();
            List<Tweet> tweets = null;
            // The callback stores the list and returns true once the list is not null.
            await new TwitterManager().GetTwitterMessages(list => (tweets = list) != null, new EventView { id = Conference });
            Assert.Equal(2, tweets.Count);
            Assert.Equal("@sc26", tweets[0].Author);
        }

        [Fact]
        public async Task LoadsAnInteractiveItemAndPostsAnAnswer()
        {
            await LogIn();
            var interactive = new InteractiveManager(conn);
            InteractiveItemView item = null;
            // The item is fetched by its secret key "poll-1".
            await interactive.GetInteractiveItemList(i => (item = i) != null, new EventView { id = Conference }, "poll-1");
            Assert.Equal(2, item.Content.Choice_Items.Count);
            // The answer selects the id of the first choice.
            var answer = new AnswerView { id = Guid.NewGuid(), QuestionID = item.Content.id, Type = QuestionType.Choice, AnswerChoices = new List<string> { item.Content.Choice_Items[0].id.ToString() } };
            Assert.True(await interactive.PostInteractiveAnswers(new InteractiveAnswerView { id = Guid.NewGuid(), InteractiveItemID = item.id, SecretKey = "poll-1", DeviceID = "device-1", Answer = answer }));
            // The server received exactly one answer, for this item.
            Assert.Equal(item.id.ToString(), (string)backend.InteractiveAnswers.Single()["InteractiveItemID"]);
        }

        [Fact]
        public async Task LoadsTheMediaList()
        {
            await LogIn();
            var ev = new EventView { id = Conference };
            List<MediaView> media = null;
            await new MediaManager(conn).GetMediaList(list => (media = list) != null, files, ev);
            Assert.Equal(2, media.Count);
            Assert.True(File.Exists(AndroidStorage.ImagePathMedia(Application.Context, ev, media[0])));
        }

        [Fact]
        public async Task LoadsTheAppTheme()
        {
            var themes = new AppThemeManager(conn);
            var theme = await themes.GetAppTheme(goOnline: true);
            Assert.Equal("SampleConference", theme.ConferenceName);
            await themes.UpdateGlobalAppThemeProperties(theme);
            Assert.Equal(EventLanguage.German, AppThemeProperties.CurrentConference.Language);
            Assert.NotNull((await themes.GetAppTheme()).LastDownloadTime);
        }

        [Fact]
        public async Task ServiceMapsHttpErrors()
        {
            // Calling Register with Get raises ProtocolViolationException.
            await Assert.ThrowsAsync<ProtocolViolationException>(() => GenericService.Get<AppUserView>("Register"));
            await LogIn();
            // Sessions of the closed summit are refused with 403, which surfaces as an
            // HttpRequestException.
            var closed = await Assert.ThrowsAsync<HttpRequestException>(() => GenericService.Get<List<SessionView>>("Session", Summit.ToString()));
            Assert.Contains("403", closed.Message);
            await server.StopAsync();
            // Once the server has stopped, calls fail with NoInternetConnectionException.
            await Assert.ThrowsAsync<NoInternetConnectionException>(() => GenericService.Get<AppUserView>("AppUser"));
        }

        [Fact]
        public async Task OfflineDownloadAndLoginFailWithNoInternetConnection()
        {
            var anna = await LogIn();
            var ev = await Conference2026();
            ConnectivityManager.Online = false;
            var steps = new Steps();
            var reachability = await ReachabilityUtility.BuildReachabilityUtility();
            await Assert.ThrowsAsync<NoInternetConnectionException>(() => new InitialDownloadManager(conn).GetDataAsync(notLinked => notLinked, e => { }, ev, files, steps, reachability));
            // Offline, the download reports only the starting progress 0 before throwing.
            Assert.Equal(0f, steps.Values.Single());
            ConnectivityManager.Online = true;
            await server.StopAsync();
            // The connectivity flag is on again, but with the server stopped the reachability
            // check fails.
            Assert.False((await ReachabilityUtility.BuildReachabilityUtility()).CheckInternet());
            await Assert.ThrowsAsync<NoInternetConnectionException>(() => LogIn("ben@events.example", "ben-secret"));
            // The failed login leaves Anna as the current user.
            Assert.Equal(anna.id, GenericService.CurrentAppUser.id);
        }

        [Fact]
        public async Task EventNoLongerOfferedIsReportedNotLinked()
        {
            bool? notLinked = null;
            // A random event id is unknown to the server; the callback stores and returns the
            // not-linked result.
            await new InitialDownloadManager(conn).GetDataAsync(result => (notLinked = result).Value, e => { }, new EventView { id = Guid.NewGuid() }, files, new Steps(), await ReachabilityUtility.BuildReachabilityUtility());
            Assert.True(notLinked);
        }
    }
}
