using System.Collections.Generic;
using System.Net.Http;
using Android.App;
using fenlaRix.droid;
using fenlarix.shared.Entities;
using Xunit;

namespace fenlarix.Device.Tests
{
    /// <summary>
    /// The start flow on the device: event list, sign-in, intro and sign-up, app menu and its web pages, forced logout.
    /// </summary>
    public class StartFlowTests
    {
        [Fact]
        public void EventListFiltersRefusesAClosedEventAndMarksADownloadedOne()
        {
            using var device = new DeviceSession();
            Assert.Contains("\"Leipzig\"", device.Screen);
            Assert.Contains("\"15 - 16. Sep 2026\"", device.Screen);

            // The search ignores case: "sample" matches Sample Conference but not Partner Summit.
            Assert.DoesNotContain("Partner Summit", device.Do("search sample"));
            Assert.Contains("Keine passende Veranstaltung gefunden.", device.Do("search xyz"));
            // A search for an empty term brings back the full list before the city filter is
            // tried.
            device.Do("search ");
            device.Do("click buttonEventListCity");
            var dresden = device.Do("button Dresden");
            Assert.Contains("Partner Summit", dresden);
            Assert.DoesNotContain("Sample Conference", dresden);
            // Partner Summit is refused with a not-registered message instead of opening its
            // download screen.
            Assert.Contains("Sie sind für dieses Event nicht registriert.", device.Do("row 0"));
            device.Do("button Ok");
            device.Do("click buttonEventListCity");
            // Select All clears the city filter, so row 1 is Sample Conference again.
            device.Do("button Select All");

            Assert.Contains("== EventDownloadSalutationActivity", device.Do("row 1"));
            Assert.Contains("buttonDownloadFinished", device.Do("button Herunterladen"));
            // Back on the list, the downloaded event's row shows the downloaded marker.
            Assert.Contains("#cli_iv_downloaded", device.Do("back"));
        }

        [Fact]
        public void SignInFromTheMenuAsANewUser()
        {
            using var device = new DeviceSession();
            device.Do("click imageButtonEventListMenu");
            Assert.Contains("== LoginActivity", device.Do("click Profil"));

            device.Do("type login_email anna@events.example");
            // Only the e-mail is filled in at this point, so the sign-in is refused.
            Assert.Contains("Anmelden nicht möglich.", device.Do("click Anmelden"));
            device.Do("button Ok");
            Assert.Contains("url " + device.BackendUrl + "frontend/Account/ResetPassword", device.Do("click Passwort vergessen?"));
            device.Do("back");
            // The e-mail of the last try is remembered.
            Assert.Contains("#login_email \"anna@events.example\"", device.Do("click Profil"));
            device.Do("type login_password wrong");
            Assert.Contains("Anmelden nicht möglich.", device.Do("click Anmelden"));
            device.Do("button Ok");
            device.Do("type login_password anna-secret");

            // A successful sign-in returns to the event list, which now shows the chat button.
            Assert.Contains("#imageButtonEventListChat", device.Do("click Anmelden"));
            device.Do("click imageButtonEventListMenu");
            Assert.Contains("\"Anna Berger\"", device.Do("click Profil"));
        }

        [Fact]
        public void IntroLeadsToSignUpAndBackToItsLastSlide()
        {
            // This switch turns on the intro slides and sign-up, so the session opens on the first
            // slide and not on the event list.
            using var device = new DeviceSession("FENLARIX_SWITCHES=IntroSlidesAndRegistrationEnabled");
            Assert.Contains("\"Live Engagement\"", device.Screen);
            Assert.Contains("\"Reach your customers\"", device.Do("page 1"));
            device.Do("page 2");
            Assert.Contains("== LoginActivity", device.Do("click Sign in"));
            // Going back from sign-in returns to the intro on its last slide, page 3 of 3.
            Assert.Contains("page 3/3", device.Do("back"));

            device.Do("click Sign up");
            device.Do("type SignupActivity_EmailEditText anna@events.example");
            device.Do("type SignupActivity_PasswordEditText carla-secret");
            // Sign-up with anna's e-mail fails because that address is already signed up.
            Assert.Contains("Registrierung nicht möglich.", device.Do("click Registrieren"));
            device.Do("button Ok");
            Assert.Contains("page 3/3", device.Do("back"));
            device.Do("click Sign up");
            device.Do("type SignupActivity_EmailEditText carla@events.example");
            device.Do("type SignupActivity_PasswordEditText carla-secret");

            Assert.Contains("#imageButtonEventListChat", device.Do("click Registrieren"));
            device.Do("click imageButtonEventListMenu");
            Assert.Contains("\"carla@events.example\"", device.Do("click Profil"));
        }

        [Fact]
        public void AppMenuOpensItsPagesAndWarnsWithoutNetwork()
        {
            using var device = new DeviceSession("FENLARIX_SWITCHES=ShowEventlistFeedbackButton");
            device.Do("click imageButtonEventListMenu");

            Assert.Contains("Example Conference GmbH", device.Do("click Impressum"));
            device.Do("back");
            Assert.Contains("url https://feedback-form.example/to/survey", device.Do("click Feedback"));
            device.Do("back");
            var privacy = device.Do("click Datenschutz");
            Assert.Contains("#TextViewTitle \"Datenschutz\"", privacy);
            Assert.Contains("SampleConferenceDatenschutz.html", privacy);
            device.Do("back");
            // With the network off, the vendor site still shows its url but adds a connection
            // warning, and cancelling returns to the menu.
            device.Do("network off");
            var website = device.Do("click vendor-site.example");
            Assert.Contains("url http://www.vendor-site.example/", website);
            Assert.Contains("Bitte überprüfen Sie ihre Internetverbindung.", website);
            Assert.Contains("== AppMenuActivity", device.Do("button Abbrechen"));
        }

        [Fact]
        public void EmptyStateShowsItsMessage()
        {
            using var device = DeviceSession.WithSampleConference();

            // The sample conference has no live content, so the Live tile shows its empty-state
            // message.
            Assert.Contains("Für diese Veranstaltung wurde noch kein Live-Inhalt angegeben.", device.Do("click Live"));
        }

        [Fact]
        public void ChangedPasswordForcesALogout()
        {
            using var device = new DeviceSession();
            device.Do("click imageButtonEventListMenu");
            device.Do("click Profil");
            device.Do("type login_email anna@events.example");
            device.Do("type login_password anna-secret");
            device.Do("click Anmelden");
            // Posts the reset form from outside the device, so the session the device holds no
            // longer matches the password; .Result blocks because the fact is synchronous.
            using (var http = new HttpClient())
                http.PostAsync(device.BackendUrl + "frontend/Account/ResetPassword", new FormUrlEncodedContent(new Dictionary<string, string> { ["Email"] = "anna@events.example", ["Password"] = "anna-new" })).Result.EnsureSuccessStatusCode();
            device.Do("click imageButtonEventListMenu");

            var login = device.Do("click Profil");
            // The next visit to Profil shows a prompt to sign in again, with the e-mail kept.
            Assert.Contains("Bitte erneut anmelden", login);
            Assert.Contains("#login_email \"anna@events.example\"", login);
            device.Do("button Ok");
            // After the forced logout the event list no longer shows the chat button.
            Assert.DoesNotContain("#imageButtonEventListChat", device.Do("back"));
            device.Do("click imageButtonEventListMenu");
            Assert.Contains("== LoginActivity", device.Do("click Profil"));
        }

        [Fact]
        public void EventFilterMatchesNamePartsIgnoringCaseAndTheChosenCity()
        {
            // The adapter is built in this process with a bare Activity, with no console involved.
            var adapter = new EventListItemAdapter(new Activity(), new List<EventView>
            {
                new EventView { Name = "Sample Conference", City = "Leipzig" },
                new EventView { Name = "Partner Summit", City = "Dresden" },
                new EventView { Name = "Sample Day", City = "Dresden" }
            });

            // The name filter ignores case: "SAMPLE" matches Sample Conference and Sample Day, so
            // the count is 2.
            adapter.FilterByName("SAMPLE");
            Assert.Equal(2, adapter.Count);
            // Name and city together leave only Sample Day, the one Sample event in Dresden.
            adapter.FilterByNameAndCity("sample", "Dresden");
            Assert.Equal(1, adapter.Count);
            Assert.Equal("Sample Day", adapter.GetEventView(0).Name);
            // Select All as the city drops every filter, so the count goes back to all three
            // events.
            adapter.FilterByCity("Select All");
            Assert.Equal(3, adapter.Count);
        }
    }
}
