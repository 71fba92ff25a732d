/*
 * Runs a device console session through the agenda, my agenda, session details and the evaluation
 * form, and checks the printed screens as text: "==" marks the activity, "#" marks a view id,
 * quotes hold view text and "[n]" marks list rows. Two tests start a backend in this process on a
 * free loopback port and point devices at it. The test can then read what was posted
 * (EvaluationResults) or let a second device download what the first one stored.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Backend;
using Xunit;

namespace fenlarix.Device.Tests
{
    /// <summary>The agenda, my agenda, session details and the session evaluation of the Sample Conference.</summary>
    public class AgendaTests
    {
        /// <summary>Downloads the Sample Conference and opens its tile menu.</summary>
        static void OpenConference(DeviceSession device)
        {
            // DownloadSampleConference returns the screen it ends on, and the event home prints
            // its activity header.
            Assert.Contains("== EventMenuActivity", device.DownloadSampleConference());
        }

        static void AssertInOrder(string screen, params string[] parts)
        {
            // Each search starts at the index where the previous part was found, so the parts must
            // appear in the screen in the given order.
            int at = 0;
            foreach (var part in parts)
            {
                // A missing part gives -1, and the assert below fails before that -1 could reach
                // the next IndexOf call.
                at = screen.IndexOf(part, at, StringComparison.Ordinal);
                Assert.True(at >= 0, part + " missing or out of order in:\n" + screen);
            }
        }

        /// <summary>A backend stand-in in this process, so a test can see what the device posted.</summary>
        static IAsyncDisposable StartBackend(out string url, out BackendServer backend)
        {
            // Port 0 lets the system pick a free port. The listener is stopped only to release
            // that port so the backend can bind to it.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            url = "http://127.0.0.1:" + port + "/";
            // The returned IAsyncDisposable stops the server when the test's await using scope
            // ends.
            return BackendServer.Start(port, out backend);
        }

        [Fact]
        public void AgendaListsTracksByDayAndATracksSessionsWithSearch()
        {
            using var device = new DeviceSession();
            OpenConference(device);

            // The agenda lists a day header and then that day's tracks. Row numbers keep counting
            // across days, so the second day's track is row 2.
            AssertInOrder(device.Do("click Agenda"), "\"10.06.26\"", "[0]", "\"Plenum\"", "[1]", "\"Workshops\"", "\"11.06.26\"", "[2]", "\"Plenum\"");
            // Row 0 opens the first track, whose sessions are listed in time order.
            AssertInOrder(device.Do("row 0"), "\"10.06.26\"", "\"Plenum\"", "\"09:00\"", "\"Opening keynote\"", "\"10:30\"", "\"Panel: last mile\"");
            var hit = device.Do("search panel");
            Assert.Contains("Panel: last mile", hit);
            Assert.DoesNotContain("Opening keynote", hit);
            // A search with no match leaves the list empty instead of showing a message.
            Assert.Contains("#asl_list_view (empty)", device.Do("search zzz"));
            // An empty search text clears the filter, so row 0 is the first session again.
            device.Do("search ");
            Assert.Contains("#textViewSessionDescriptionTitle \"Opening keynote\"", device.Do("row 0"));
        }

        [Fact]
        public void MyAgendaPagesTheMarkedSessionsByDayAndRemovesThem()
        {
            using var device = new DeviceSession();
            OpenConference(device);
            // Before anything is marked, my agenda shows only its empty message.
            Assert.Contains("Keine Vorträge ausgewählt.", device.Do("click Meine Agenda"));
            device.Do("back");
            device.Do("click Agenda");
            // Row 0 and row 2 are the first track of each day. Each pass marks that track's first
            // session, then backs out twice to the track list.
            foreach (var track in new[] { "row 0", "row 2" })
            {
                device.Do(track);
                device.Do("row 0");
                device.Do("click buttonSessionDescriptionMyAgenda");
                device.Do("back");
                device.Do("back");
            }
            // Returns to the event home, where my agenda is opened next.
            device.Do("back");

            var first = device.Do("click Meine Agenda");
            // My agenda shows one day per page. The first page has a next button and no previous
            // button.
            AssertInOrder(first, "\"10.06.26\"", "#buttonAgendaNextPage", "\"Plenum\"", "\"Opening keynote\"");
            Assert.DoesNotContain("#buttonAgendaPreviousPage", first);
            var second = device.Do("click buttonAgendaNextPage");
            AssertInOrder(second, "#buttonAgendaPreviousPage", "\"11.06.26\"", "\"Data for planners\"");
            Assert.DoesNotContain("#buttonAgendaNextPage", second);
            // A search with no match in my agenda opens a dialog, which OK closes.
            Assert.Contains("Keinen passenden Vortrag gefunden.", device.Do("search zzz"));
            device.Do("button OK");
            Assert.Contains("\"Data for planners\"", device.Do("search richter"));
            // Removing the only session of the last day goes back to the day before.
            var removed = device.Do("click agendaSessionMyAgendaButton");
            // After the removal, the first day's page is shown with its remaining session, and a
            // toast confirms the removal.
            AssertInOrder(removed, "\"10.06.26\"", "\"Opening keynote\"", "toast: Von MyAgenda entfernt");
            Assert.DoesNotContain("#buttonAgendaNextPage", removed);
            // Removing the last marked session brings back the empty message.
            Assert.Contains("Keine Vorträge ausgewählt.", device.Do("click agendaSessionMyAgendaButton"));
        }

        [Fact]
        public async System.Threading.Tasks.Task SessionDetailsShowTheTabsAndMarkTheSessionOnTheBackend()
        {
            // Only the URL is needed here, because the check is made by a second device and not by
            // reading the backend.
            await using var server = StartBackend(out var url, out _);
            // The block disposes the first device, quitting its process, before the second device
            // starts.
            using (var device = DeviceSession.OnBackend(url))
            {
                OpenConference(device);
                device.Do("click Agenda");
                device.Do("row 0");
                // A session's details page lists its tabs in order, then the title, time range,
                // room, description and the add button.
                AssertInOrder(device.Do("row 0"), "\"Vortragsdetails\"", "\"Referenten\"", "\"Dokumente\"", "\"Bewertung\"", "\"Fragen\"", "\"Live\"",
                    "\"Opening keynote\"", "\"09:00 - 10:00\"", "\"Hall 1\"", "Where cities move next.", "\"Zu MyAgenda hinzufügen\"");
                // Each click toggles the mark. The third click leaves the session marked, which
                // the second device checks at the end.
                Assert.Contains("toast: Zu MyAgenda hinzugefügt", device.Do("click buttonSessionDescriptionMyAgenda"));
                Assert.Contains("toast: Von MyAgenda entfernt", device.Do("click buttonSessionDescriptionMyAgenda"));
                device.Do("click buttonSessionDescriptionMyAgenda");

                // Page 1 is the speakers tab, and its row opens the speaker with a chat button.
                Assert.Contains("\"Jonas Richter\"", device.Do("page 1"));
                Assert.Contains("\"Chat starten\"", device.Do("row 0"));
                device.Do("back");
                Assert.Contains("\"Keynote slides\"", device.Do("page 2"));
                device.Do("row 0");
                // A document opens in a web view whose address wraps the file URL on this test's
                // backend.
                Assert.Contains("url http://docs.google.com/gview?embedded=true&url=" + url + "files/keynote-slides.png", device.Do("button Ok"));
                device.Do("back");
                // Page 5 is the live tab, which loads the stream picture from the backend.
                Assert.Contains("url " + url + "files/keynote-stream.png", device.Do("page 5"));
            }
            // The mark went to the backend: another phone of the same user downloads it.
            using var other = DeviceSession.OnBackend(url);
            // A new device with its own data folder, on the same backend, so it can only show the
            // mark if the backend kept it.
            OpenConference(other);
            Assert.Contains("\"Opening keynote\"", other.Do("click Meine Agenda"));
        }

        [Fact]
        public async System.Threading.Tasks.Task EvaluationFormStoresTheAnswersAndTheNextUpdatePostsThem()
        {
            await using var server = StartBackend(out var url, out var backend);
            using var device = DeviceSession.OnBackend(url);
            OpenConference(device);
            device.Do("click Agenda");
            device.Do("row 0");
            device.Do("row 0");
            // Page 3 is the evaluation form, with choice, range and text questions.
            AssertInOrder(device.Do("page 3"), "Session feedback", "What did you like?", "Speaker", "Content", "Room", "Overall rating", "poor", "5", "excellent", "Any remarks?");

            // Posts the form as the page would. Choice_ carries comma-separated answer ids, Range_
            // carries 4, and Text_ is URL-encoded with "+" for a space.
            Assert.Contains("Ihre Antworten wurden erfolgreich gespeichert.", device.Do("navigate evaluation:formData?evaluationId=ea000000-0000-0000-0000-000000000001&saveEvaluation=save"
                + "&Choice_ea200000000000000000000000000001=ea300000000000000000000000000001,ea300000000000000000000000000003"
                + "&Range_ea200000000000000000000000000002=4&Text_ea200000000000000000000000000003=Great+talk"));
            Assert.Contains("== AgendaSessionListActivity", device.Do("click evaluation_popup_button"));
            // Saving only stores the answers on the device, so nothing has been posted yet.
            Assert.Empty(backend.EvaluationResults);
            device.Do("back");
            // Leaving the session list triggers the update that posts the stored answers.
            device.Do("back");

            var result = Assert.Single(backend.EvaluationResults);
            Assert.Equal("ea000000-0000-0000-0000-000000000001", (string)result["EvaluateID"]);
            // The form field names carry question ids as 32 plain hex digits, but the posted
            // QuestionIDs are dashed GUIDs. The choice ids are posted in the same form as they
            // were sent.
            var answers = result["Answers"].AsArray().ToDictionary(a => (string)a["QuestionID"]);
            Assert.Equal(new[] { "ea300000000000000000000000000001", "ea300000000000000000000000000003" },
                answers["ea200000-0000-0000-0000-000000000001"]["AnswerChoices"].AsArray().Select(c => (string)c));
            // The range answer is posted as the number 4, not as text.
            Assert.Equal(4, (int)answers["ea200000-0000-0000-0000-000000000002"]["AnswerRange"]);
            Assert.Equal("Great talk", (string)answers["ea200000-0000-0000-0000-000000000003"]["AnswerText"]);
        }
    }
}
