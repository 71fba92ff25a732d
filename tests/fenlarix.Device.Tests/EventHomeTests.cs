/*
 * Device tests of the event home: the first download and its retry, logout when the server rejects
 * the user, the tiles, and the timed update check. The later tests build EventMenuItemAdapter
 * directly with a Starter activity that keeps the intent a tile would start, and check which tiles
 * appear and which screen the agenda tile opens.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Backend;
using fenlaRix.droid;
using fenlarix.shared;
using fenlarix.shared.BusinessLayer.FatEntities;
using fenlarix.shared.Entities;
using Xunit;

namespace fenlarix.Device.Tests
{
    /// <summary>
    /// The event home: the first download of Sample Conference, its tiles and the update check, on the device;
    /// then the tile rules of EventMenuItemAdapter.
    /// </summary>
    public class EventHomeTests
    {
        /// <summary>
        /// Builds a Basic authorization header from "user:password" in UTF-8 and Base64, so the
        /// test can call the backend API as that user.
        /// </summary>
        static HttpClient Client(string user, string password)
        {
            var http = new HttpClient();
            http.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.UTF8.GetBytes(user + ":" + password)));
            return http;
        }

        [Fact]
        public void FirstDownloadShowsTheEventRetriesWithoutNetworkAndOpensTheEventHome()
        {
            using var device = new DeviceSession();

            // Row 1 of the event list is the Sample Conference. Opening it shows its details and a
            // download dialog.
            var screen = device.Do("row 1");
            Assert.Contains("#textViewEventTitle \"Sample Conference 2026\"", screen);
            Assert.Contains("Welcome to Leipzig!", screen);
            Assert.Contains("[dialog] Herunterladen", screen);
            device.Do("network off");
            // With the network off the download fails, and OK goes back to a screen with a start
            // button.
            Assert.Contains("Event konnte nicht heruntergeladen werden", device.Do("button Herunterladen"));
            Assert.Contains("#buttonStartDownload", device.Do("button Ok"));
            device.Do("network on");
            // A progress of 100/100 means the whole download finished.
            Assert.Contains("progress=100/100", device.Do("click buttonStartDownload"));
            Assert.Contains("== EventMenuActivity", device.Do("click Weiter"));
        }

        [Fact]
        public async Task AUserTheServerNoLongerKnowsIsLoggedOutByTheDownload()
        {
            // The same free-port steps as in AgendaTests.StartBackend. The port is kept here so a
            // new server can later be started on it.
            var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            int port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            string url = "http://127.0.0.1:" + port + "/";
            var server = BackendServer.Start(port, out _);
            // Registers a new account through the API, so that account exists only in this server
            // instance.
            using (var http = Client("app@events.example", "<DEFAULT_APP_PASSWORD>"))
                (await http.PostAsync(url + "api/Register", new StringContent("{\"Email\":\"zoe@events.example\",\"Password\":\"zoe-secret\"}"))).EnsureSuccessStatusCode();
            using var device = DeviceSession.OnBackend(url);
            device.Do("click imageButtonEventListMenu");
            device.Do("click Profil");
            device.Do("type login_email zoe@events.example");
            device.Do("type login_password zoe-secret");
            device.Do("click login_login");
            // Signs in as the new account and opens the event, which leaves the download dialog
            // waiting.
            device.Do("row 1");

            // The restarted server has only its seed accounts, so the download gets a 401.
            await server.StopAsync();
            // The new server listens on the same port, so the device's backend URL stays valid.
            server = BackendServer.Start(port, out _);
            var screen = device.Do("button Herunterladen");
            // The server is stopped before the asserts, so a failed assert does not leave it
            // running.
            await server.StopAsync();

            // The 401 signs the user out and opens the login screen with a dialog asking to sign
            // in again.
            Assert.Contains("== LoginActivity", screen);
            Assert.Contains("[dialog] Bitte erneut anmelden", screen);
        }

        [Fact]
        public void EventHomeTilesOpenTheirScreensAndBackLeadsToTheEventList()
        {
            using var device = new DeviceSession();

            // The Sample Conference home has 15 tiles.
            Assert.Contains("#gridEventMenuTile 15 rows", device.DownloadSampleConference());
            // Each chosen tile opens its own screen, recognised by its header, web address or
            // empty message, and back returns to the event home.
            foreach (var (tile, screen) in new[] { (1, "== AgendaTrackListActvity"), (4, "InteractiveV2?clientid=0a000000-0000-0000-0000-000000000000"), (14, "#TextViewEmptyMessage") })
            {
                Assert.Contains(screen, device.Do("row gridEventMenuTile " + tile));
                Assert.Contains("== EventMenuActivity", device.Do("back"));
            }
            // Back from the event home leads to the event list, where the event shows as
            // downloaded.
            Assert.Contains("ImageView #cli_iv_downloaded", device.Do("back"));
        }

        [Fact]
        public async Task AChangeByAnotherUserIsFoundAndTheUpdateScreenBringsItsPicture()
        {
            using var device = new DeviceSession();
            device.DownloadSampleConference();

            var picture = new MemoryStream();
            // A 40x30 JPEG made in memory; the participant assertion at the end looks for these
            // same dimensions.
            Bitmap.CreateBitmap(40, 30, Bitmap.Config.Argb8888).Compress(Bitmap.CompressFormat.Jpeg, 90, picture);
            // Changes the user's name and picture as that user, sending a JSON "input" part and a
            // file part in one multipart request.
            using (var http = Client("ben@events.example", "ben-secret"))
                (await http.PostAsync(device.BackendUrl + "api/AppUser", new MultipartFormDataContent
                {
                    { new StringContent("{\"FirstName\":\"Benjamin\",\"LastName\":\"Hofmann\"}"), "input" },
                    { new ByteArrayContent(picture.ToArray()), "pictureFile", "ben.jpg" }
                })).EnsureSuccessStatusCode();
            // The event home checks for updates every 20 s, the shortest interval it takes.
            for (int i = 0; i < 40 && device.Screen.Contains("#imageButtonUpdate (disabled)"); i++)
            {
                // Waits 1 s and then re-reads the screen with "wait". Forty tries give about 40 s,
                // twice the check interval, before the assert below fails.
                Thread.Sleep(1000);
                device.Do("wait");
            }
            Assert.DoesNotContain("#imageButtonUpdate (disabled)", device.Screen);

            // Running the update returns to the event home with the button disabled again.
            var home = device.Do("click imageButtonUpdate");
            Assert.Contains("== EventMenuActivity", home);
            Assert.Contains("#imageButtonUpdate (disabled)", home);
            var participants = device.Do("row gridEventMenuTile 8");
            // Tile 8 lists participants, each with an image line and then an indented name line.
            // The screen text joins lines with Environment.NewLine.
            Assert.Contains("ImageView #imageView_participant_image [image 40x30]" + Environment.NewLine + "      TextView #textView_name \"Benjamin Hofmann\"", participants);
        }

        /// <summary>An activity that keeps the intent it is asked to start.</summary>
        class Starter : Android.App.Activity
        {
            /// <summary>
            /// Stays null until a tile's click starts an activity.
            /// </summary>
            public Intent Started;

            /// <summary>
            /// Keeps the intent instead of starting the activity, so the test can see where a tile
            /// leads.
            /// </summary>
            public override void StartActivity(Intent intent) => Started = intent;
        }

        /// <summary>
        /// One day shared by all tracks and sessions, so the agenda has a single day.
        /// </summary>
        static readonly DateTime Day = new DateTime(2026, 6, 10);

        /// <summary>
        /// Locations has its module on but its frontend flag off. News sets no frontend flag, so
        /// neither tile should appear.
        /// </summary>
        static EventView Event() => new EventView
        {
            id = Guid.NewGuid(), Module_BM_Agenda = true, Frontend_Agenda_Opened = true, Frontend_Speaker_Opened = true, Module_ZM_QA = true, Frontend_QandA_Opened = true,
            Module_ZM_News = true, Module_BM_Locations = true, Frontend_Locations_Opened = false,
            Module_Agenda_Title = "Agenda", Module_Speaker_Title = "Speakers", Module_QandA_Title = "Q&A", Module_News_Title = "News", Module_Location_Title = "Map"
        };

        [Fact]
        public void TilesNeedTheModuleAndItsFrontendFlagAndQandANeedsAUser()
        {
            // The third argument is the signed-in user, and the adapter without it stands for no
            // one signed in.
            var anonymous = new EventMenuItemAdapter(new Starter(), Event());
            var signedIn = new EventMenuItemAdapter(new Starter(), Event(), new AppUserView());

            // Only modules whose frontend flag is also set become tiles, so Map and News are
            // missing. Q&A also needs a user.
            Assert.Equal(new[] { "Agenda", "Speakers" }, Enumerable.Range(0, anonymous.Count).Select(i => anonymous.GetItemAt(i).Titel));
            Assert.Equal(new[] { "Agenda", "Speakers", "Q&A" }, Enumerable.Range(0, signedIn.Count).Select(i => signedIn.GetItemAt(i).Titel));
            // Until the agenda is ready its tile does nothing.
            Assert.Null(anonymous.GetItemAt(0).ClickAction);
        }

        [Fact]
        public void TheAgendaTileOpensTheTrackListTheOnlyTrackOrTheEmptyState()
        {
            // A single event is shared by every Open call below.
            var ev = Event();
            var tracks = new List<TrackView> { new TrackView { id = Guid.NewGuid(), Day = Day }, new TrackView { id = Guid.NewGuid(), Day = Day } };
            // Gives sessions only to the first withSessions tracks, marks the agenda ready, runs
            // the agenda tile's click and returns the intent the Starter kept.
            Intent Open(int withSessions)
            {
                var sessions = tracks.Take(withSessions).Select(t => new SessionView { id = Guid.NewGuid(), Startdate = Day, Tracks = new List<TrackView> { t } }).ToList();
                var activity = new Starter();
                var adapter = new EventMenuItemAdapter(activity, ev);
                // The click action is set only once the agenda is ready, so this must come before
                // calling it.
                adapter.SetAgendaReady(new AgendaPrepared(null, ev, new List<DateTime> { Day }, tracks, sessions));
                adapter.GetItemAt(0).ClickAction();
                return activity.Started;
            }

            // Both tracks have sessions, so the tile opens the track list.
            Assert.EndsWith("AgendaTrackListActvity", Open(2).ResolveActivity(null).ClassName);
            var one = Open(1);
            // Two tracks exist but only one has sessions, so the tile goes straight to that
            // track's session list with the track id as an extra.
            Assert.EndsWith("AgendaSessionListActivity", one.ResolveActivity(null).ClassName);
            Assert.Equal(tracks[0].id.ToString(), one.GetStringExtra("TrackViewGuidString"));
            var none = Open(0);
            Assert.EndsWith("SharedEmptyStateActivity", none.ResolveActivity(null).ClassName);
            // With no sessions the tile opens the empty state, passing the agenda's no-data
            // message in the "URL" extra.
            Assert.Equal(StringConfig.agenda_nodata_message, none.GetStringExtra("URL"));
        }
    }
}
