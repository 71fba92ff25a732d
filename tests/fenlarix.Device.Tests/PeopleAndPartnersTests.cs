/*
 * Device-level tests drive the app through DeviceSession. Each one opens the downloaded sample
 * conference at one menu entry, reads the rendered screen text and sends commands such as search,
 * row, click, button and back; each command returns the screen as it is after that step. InOrder
 * ties section headers, pictures and names together by checking that expected fragments appear in
 * a given order. The last two tests call the sorting and section helpers directly, with no device.
 */
using System.Collections.Generic;
using System.Linq;
using fenlaRix.droid;
using fenlaRix.droid.Shared.Utilities;
using fenlarix.shared.Entities;
using Xunit;

namespace fenlarix.Device.Tests
{
    /// <summary>Speakers, participants, connect, exhibitors and sponsors of the downloaded sample conference.</summary>
    public class PeopleAndPartnersTests
    {
        /// <summary>
        /// Each fragment's first IndexOf position must be found (no -1), and the positions must
        /// already be ascending. For example, positions 3, 10, 40 pass and 3, 40, 10 fail. Only the
        /// first occurrence counts, so the same fragment appearing earlier elsewhere on the screen
        /// changes the result.
        /// </summary>
        static void InOrder(string screen, params string[] texts)
        {
            var at = texts.Select(t => screen.IndexOf(t)).ToList();
            Assert.DoesNotContain(-1, at);
            Assert.Equal(at.OrderBy(i => i), at);
        }

        [Fact]
        public void SpeakersShowUnderLetterHeadersSearchAndOpenTheConnectDialog()
        {
            using var device = DeviceSession.WithSampleConference("Referenten");

            // Jonas Richter sits under header R, after a 240x240 picture, and Mira Sommer sits
            // under S.
            InOrder(device.Screen, "== SpeakerActivity", "#text1 \"R\"", "[image 240x240]", "\"Jonas Richter\"", "#text1 \"S\"", "\"Mira Sommer\"");
            var hit = device.Do("search mobility");
            Assert.Contains("Jonas Richter", hit);
            Assert.DoesNotContain("Mira Sommer", hit);
            // A search with no match shows the not-found message instead of rows.
            Assert.Contains("Keinen passenden Referenten gefunden.", device.Do("search zzz"));
            // Confirming the message with Ok restores the full list, so Mira Sommer shows again.
            Assert.Contains("Mira Sommer", device.Do("button Ok"));
            // With the list restored, row 0 is Jonas Richter, and tapping him opens his contact
            // options.
            Assert.Contains("\"Jonas Richter hat folgende Kontaktmöglichkeiten hinterlegt:\"", device.Do("row 0"));
        }

        [Fact]
        public void ParticipantsAreSortedByLastNameAndAHiddenPictureShowsThePlaceholder()
        {
            using var device = DeviceSession.WithSampleConference("Teilnehmer");

            // Grouping follows last names (Berger, Hofmann, Klein). The 96x96 image before Clara
            // Klein is the placeholder for a hidden picture, while other participants still show a
            // 240x240 picture.
            InOrder(device.Screen, "#text1 \"B\"", "\"Anna Berger\"", "#text1 \"H\"", "\"Ben Hofmann\"", "#text1 \"K\"", "[image 96x96]", "\"Clara Klein\"");
            Assert.Contains("[image 240x240]", device.Screen);
            var hit = device.Do("search logistik");
            Assert.Contains("Ben Hofmann", hit);
            Assert.DoesNotContain("Anna Berger", hit);
        }

        [Fact]
        public void ConnectOffersChatMailAndProfilesAndOpensThem()
        {
            using var device = DeviceSession.WithSampleConference("Referenten");

            // The connect dialog offers its options in this order, with Cancel last.
            InOrder(device.Do("row 0"), "\"Chat starten\"", "\"Twitter\"", "\"Linked In\"", "\"Email\"", "\"Cancel\"");
            Assert.Contains("opened: mailto:richter@events.example", device.Do("click Email"));
            device.Do("back");
            device.Do("row 0");
            // Linked In does not leave the app as Email does; it shows the profile URL in a web
            // view.
            Assert.Contains("url https://linkedin.example/in/jonas-richter", device.Do("click Linked In"));
            device.Do("back");
            // Row 1 is Mira Sommer, whose dialog has no Twitter entry.
            device.Do("row 1");
            Assert.DoesNotContain("Twitter", device.Screen);
            device.Do("click Chat starten");
            // The wait lets the chat room open, titled with the partner's name.
            InOrder(device.Do("wait"), "== ChatRoomActivity", "#activity_title \"Mira Sommer\"");
        }

        [Fact]
        public void ExhibitorsShowStandsSearchAndDetailsOpenTheWebsite()
        {
            using var device = DeviceSession.WithSampleConference("Aussteller");

            // Each exhibitor row carries its stand, and Elbe Print (B2) comes before Nordlicht
            // Software (A4).
            InOrder(device.Screen, "\"Elbe Print\"", "\"Stand: B2\"", "\"Nordlicht Software\"", "\"Stand: A4\"");
            var hit = device.Do("search nordlicht");
            Assert.DoesNotContain("Elbe Print", hit);
            // After filtering, row 0 is Nordlicht Software, so the details show its address and
            // stand A4.
            var details = device.Do("row 0");
            InOrder(details, "== ExhibitorDetailsActivity", "\"Hafenstr. 3, Kiel\"", "\"Stand: A4\"", "Planning tools.");
            // The website opens in the app's web view, pointing at the local loopback server.
            InOrder(device.Do("click exhibitorwebsite"), "== SharedWebViewActivity", "url http://127.0.0.1:");
        }

        [Fact]
        public void SponsorsSearchAndTheWebsiteOpensTheirPage()
        {
            using var device = DeviceSession.WithSampleConference("Sponsoren");

            // The sponsor address line sits between the two sponsor names.
            InOrder(device.Screen, "\"Sachsenbank\"", "\"Markt 1, Leipzig\"", "\"Mitteldeutsche Bahn\"");
            var hit = device.Do("search bahn");
            Assert.DoesNotContain("Sachsenbank", hit);
            InOrder(device.Do("click textViewSponsorWebsite"), "== SharedWebViewActivity", "url http://127.0.0.1:");
        }

        [Fact]
        public void PeopleSortByLastNameElseFirstNameAndNamelessLast()
        {
            var people = new List<PersonView>
            {
                new PersonView { FirstName = "zoe" },
                new PersonView(),
                new PersonView { FirstName = "Eva", LastName = "Berg" },
                new PersonView { FirstName = "Al", LastName = "Berg" },
                new PersonView { FirstName = "Max", LastName = "Adler" }
            };

            // Max Adler comes first (A); Al and Eva Berg tie on the last name and are ordered by
            // first name; zoe has no last name and sorts by her first name after B; the person
            // with no names comes last.
            var sorted = people.OrderByLastNameFallbackFirstNameThenFirstName();

            Assert.Equal(new[] { "Max", "Al", "Eva", "zoe", null }, sorted.Select(p => p.FirstName));
            // ExtractFirstLetter gives an upper-case 'Z' for "zoe" and a space for the nameless
            // person.
            Assert.Equal(new[] { 'A', 'B', 'B', 'Z', ' ' }, sorted.Select(ListSectionHeadersUtil.ExtractFirstLetter));
        }

        [Fact]
        public void SectionsStartWhereTheLetterChanges()
        {
            var letters = new[] { "A", "A", "B", "D", "D" };

            // A section starts at every index whose letter differs from the previous one: 0 (A), 2
            // (B) and 3 (D). The second out value is discarded and is not checked.
            ListSectionHeadersUtil.CreateSections(null, letters.Length, i => letters[i], out var indices, out _, out var titles);

            Assert.Equal(new[] { 0, 2, 3 }, indices);
            Assert.Equal(new[] { "A", "B", "D" }, titles);
        }
    }
}
