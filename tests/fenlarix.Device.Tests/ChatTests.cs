using System.Threading;
using Xunit;

namespace fenlarix.Device.Tests
{
    /// <summary>
    /// Chat on the device: two users on two devices that share the first one's backend (and so its chat service), a
    /// push delivered to the device, and deep links.
    /// </summary>
    public class ChatTests
    {
        const string Anna = "0a000000-0000-0000-0000-000000000001";
        const string Hello = "Hello Ben, are you here yet? I would like to talk about the fleet planning demo with you tomorrow";
        const string Push = "intent com.google.android.c2dm.intent.RECEIVE title=\"Anna Berger\" body=\"Call me\" chat_partner_id=" + Anna + " chat_partner_name=\"Anna Berger\"";

        static void SignIn(DeviceSession device, string email, string password, bool download = false)
        {
            device.Do("click imageButtonEventListMenu");
            device.Do("click Profil");
            device.Do("type login_email " + email);
            device.Do("type login_password " + password);
            Assert.Contains("#imageButtonEventListChat", device.Do("click login_login"));
            if (!download)
                return;
            device.Do("search Sample");
            device.Do("row 0");
            Assert.Contains("\"Weiter\"", device.Do("button Herunterladen"));
            device.Do("back");
        }

        /// <summary>Reads the screen until it shows the text (what another device sends arrives on its own).</summary>
        static string Until(DeviceSession device, string text)
        {
            for (int i = 0; i < 50 && !device.Do("screen").Contains(text); i++)
                Thread.Sleep(200);
            Assert.Contains(text, device.Screen);
            return device.Screen;
        }

        [Fact]
        public void TwoUsersChatThroughTheirDevices()
        {
            using var anna = new DeviceSession();
            using var ben = DeviceSession.OnBackend(anna.BackendUrl);
            SignIn(anna, "anna@events.example", "anna-secret", true);
            SignIn(ben, "ben@events.example", "ben-secret", true);

            anna.Do("click imageButtonEventListChat");
            var contacts = anna.Do("click button_speaker_contact_request");
            // Speakers and participants of the downloaded event.
            Assert.Contains("\"Mira Sommer\"", contacts);
            Assert.Contains("\"Clara Klein\"", contacts);
            anna.Do("search Ben");
            Assert.Contains("#activity_title \"Ben Hofmann\"", anna.Do("row 0"));
            anna.Do("type chat_room_message_inputfield " + Hello);
            Assert.Contains("\"" + Hello + "\"", anna.Do("click chat_room_send_btn"));

            // Ben is on the event list: the message comes as an in-app banner with a deep link to the chat, cut after
            // the last space within 90 characters.
            Assert.Contains("banner: Anna Berger: Hello Ben, are you here yet? I would like to talk about the fleet planning demo with you  ... [deep_link_action: fenlarix://chat?chatPartnerId=" + Anna + "]", Until(ben, "banner:"));
            var overview = ben.Do("click imageButtonEventListChat");
            Assert.Contains("#person_name \"Anna Berger\"", overview);
            Assert.Contains("#chat_unread \"1 \"", overview);
            ben.Do("back");
            Assert.Contains("#chat_room_item_message \"" + Hello + "\"", ben.Do("intent fenlarix://chat?chatPartnerId=" + Anna));
            ben.Do("type chat_room_message_inputfield Hi Anna");
            ben.Do("click chat_room_send_btn");

            // Anna's open room shows the answer as it comes.
            Assert.Contains("#chat_room_item_message \"Hi Anna\"", Until(anna, "Hi Anna"));
            Assert.Contains("#chat_message \"Hi Anna\"", anna.Do("back"));

            // Ben's reply leaves the room read: his overview shows no unread count.
            ben.Do("back");
            overview = ben.Do("click imageButtonEventListChat");
            Assert.Contains("#chat_message \"Hi Anna\"", overview);
            Assert.DoesNotContain("#chat_unread \"", overview);
        }

        [Fact]
        public void APushReachingTheAppInTheBackgroundPostsANotificationThatOpensTheChat()
        {
            using var ben = new DeviceSession();
            SignIn(ben, "ben@events.example", "ben-secret");
            // In the foreground the open screen handles chat messages: no notification.
            Assert.DoesNotContain("notification", ben.Do(Push));

            Assert.Contains("(home screen)", ben.Do("back"));
            Assert.DoesNotContain("notification", ben.Do("intent com.google.android.c2dm.intent.RECEIVE title=News body=\"Not a chat\""));
            Assert.Contains("notification 111: Anna Berger: Call me", ben.Do(Push));
            Assert.Contains("#activity_title \"Anna Berger\"", ben.Do("notification 111"));
            Assert.Contains("#person_name \"Anna Berger\"", ben.Do("back"));
            Assert.Contains("== EventListActivity", ben.Do("back"));
        }

        [Fact]
        public void ADeepLinkOpensNothingWithoutASignedInUserOrAValidId()
        {
            using var device = new DeviceSession();
            Assert.Contains("== EventListActivity", device.Do("intent fenlarix://chat?chatPartnerId=" + Anna));
            SignIn(device, "ben@events.example", "ben-secret");
            Assert.Contains("== EventListActivity", device.Do("intent fenlarix://chat?chatPartnerId=nonsense"));
        }
    }
}
