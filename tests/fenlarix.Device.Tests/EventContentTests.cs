/*
 * Tests the content tiles of a downloaded Sample Conference through the device console, checking
 * the screens for documents, locations, information, news and tweets. The last two theories call
 * the app's tweet text builder and its token recognisers directly, without a device.
 */
using System.Collections.Generic;
using fenlaRix.droid;
using fenlarix.shared;
using fenlarix.shared.Entities;
using Xunit;

namespace fenlarix.Device.Tests
{
    /// <summary>Documents, locations, information, news and the twitter wall of a downloaded event.</summary>
    public class EventContentTests
    {
        [Fact]
        public void DocumentsOpenInTheViewerOrThePlayer()
        {
            // WithSampleConference has already clicked the tile, so Screen holds the document
            // list.
            using var device = DeviceSession.WithSampleConference("Dokumente");
            // Sizes are printed with a comma as the decimal mark and with units from B to MB.
            Assert.Contains("Größe: 69 B", device.Screen);
            Assert.Contains("Größe: 1,5 MB", device.Screen);
            // The search filters the list down to one row, and an empty search restores it.
            Assert.Contains("1 row", device.Do("search work"));
            device.Do("search ");

            // Tapping a document first shows a size dialog, and OK then opens it.
            Assert.Contains("[dialog] Dokumentgröße:  69 B", device.Do("row 0"));
            var viewer = device.Do("button Ok");
            // The document opens in a web view through a viewer address that wraps the backend
            // file URL.
            Assert.Contains("url http://docs.google.com/gview?embedded=true&url=http://127.0.0.1:", viewer);
            Assert.Contains("ImageButtonExport", viewer);

            device.Do("back");
            Assert.Contains("[dialog] Dokumentgröße:  1,5 MB", device.Do("row 2"));
            Assert.Matches(@"opened: http://127\.0\.0\.1:\d+/files/opening\.mp4", device.Do("button Ok"));
        }

        [Fact]
        public void LocationsShowTheirMapAndZoomIt()
        {
            using var device = DeviceSession.WithSampleConference("Lageplan");
            // (?s) lets "." cross line ends, so the order is checked across screen lines.
            Assert.Matches("(?s)\"Congress Centre\".*\"Exhibition Hall\"", device.Screen);
            Assert.Contains("1 row", device.Do("search hall"));

            var details = device.Do("row 0");
            Assert.Contains("== LocationDetailsActivity", details);
            Assert.Contains("Stands A1 to B9.", details);
            Assert.Contains("#imageViewLocationDetailsLocationImage [image", details);
            // Zooming shows the location's image as a local file stored under AppLocationView and
            // named by the location id.
            Assert.Matches("== ImageZoomActivity ==\\s+WebView #WebViewImageZoom url file:.*/AppLocationView/0c000000-0000-0000-0000-000000000002.png",
                device.Do("click imageViewLocationDetailsLocationImage"));
        }

        [Fact]
        public void InformationShowsTheEventsPage()
        {
            using var device = DeviceSession.WithSampleConference("Informationen");
            Assert.Contains("WebView #webView_Information", device.Screen);
            Assert.Contains("Registration opens at 8:00 in the foyer.", device.Screen);
        }

        [Fact]
        public void NewsSwipedAwayCanBeUndoneElseStaysRemoved()
        {
            using var device = DeviceSession.WithSampleConference("News");
            Assert.Matches("(?s)\"Programme online\".*\"Room change\"", device.Screen);
            Assert.Contains("1 row", device.Do("search room"));
            device.Do("search ");

            // Swiping removes the item at once and shows an undo snackbar, so the list is down to
            // one row.
            var swiped = device.Do("swipe 0 left");
            Assert.Contains("Element erfolgreich entfernt: Programme online", swiped);
            Assert.Contains("1 row", swiped);
            // Undo restores the item in its old place and clears the snackbar.
            var undone = device.Do("click Rückgängig");
            Assert.Matches("(?s)\"Programme online\".*\"Room change\"", undone);
            Assert.DoesNotContain("Element erfolgreich entfernt", undone);

            // Leaving the screen ends the snackbar, so the removal is kept.
            device.Do("swipe 1 right");
            // Row 1 ("Room change") was swiped. Going back ends the snackbar, so that removal is
            // kept.
            device.Do("back");
            var reopened = device.Do("click News");
            // Reopening the tile shows that the removal lasted.
            Assert.Contains("1 row", reopened);
            Assert.DoesNotContain("Room change", reopened);

            var details = device.Do("row 0");
            Assert.Contains("The full programme is now in the app.", details);
            // The news image is stored as a local file under NewsView and named by the news id.
            Assert.Contains("/NewsView/ae000000-0000-0000-0000-000000000001.png", device.Do("click imageViewLocationImage"));
        }

        [Fact]
        public void TwitterWallRetriesWithoutNetworkAndOpensProfiles()
        {
            using var device = DeviceSession.WithSampleConference();
            // The network is cut before the tile opens, so the first load of the wall fails with a
            // message and an empty list.
            device.Do("network off");
            var offline = device.Do("click imageViewTwitter");
            Assert.Contains("Bitte überprüfen Sie ihre Internetverbindung.", offline);
            Assert.Contains("(empty)", offline);

            device.Do("network on");
            // With the network back, the retry button loads the wall.
            var wall = device.Do("button Wiederholen");
            Assert.Contains("\"RT @sc26: Slides of my keynote are in the app. #sc26 \"", wall);
            Assert.Contains("#mediaContentTwitter [image", wall);
            // Carriage returns are removed so that the "\n" check works with either line ending.
            // The trailing colon of the clicked token is not part of the profile address.
            Assert.Contains("url https://twitter.com/sc26\n", device.Do("click @sc26:").Replace("\r", ""));
        }

        [Theory]
        [InlineData("Welcome!")]
        [InlineData("Questions? mail@sc26.example")]
        public void TweetTextKeepsEveryWord(string content)
        {
            // The adapter gets a null context and an empty list, because GetSpannableString only
            // needs the text. It returns each word followed by a space, which is why one space is
            // expected at the end.
            var text = new TwitterViewItemAdapter(null, new List<Tweet>(), new EventView()).GetSpannableString(content);
            Assert.Equal(content + " ", text.ToString());
        }

        /// <summary>
        /// Each token is checked against all three recognisers. A token with a trailing colon still
        /// counts as a profile, while a mail address counts as none of the three.
        /// </summary>
        [Theory]
        [InlineData("http://127.0.0.1:5080/", true, false, false)]
        [InlineData("www.sc26.example", true, false, false)]
        [InlineData("#sc26", false, true, false)]
        [InlineData("@sc26:", false, false, true)]
        [InlineData("@a_much_too_long_name", false, false, false)]
        [InlineData("mail@sc26.example", false, false, false)]
        public void TweetTokensAreRecognised(string token, bool url, bool hashtag, bool profile)
        {
            Assert.Equal(url, RegexUtilities.IsUrlValid(token));
            Assert.Equal(hashtag, RegexUtilities.IsValidHashtag(token));
            Assert.Equal(profile, RegexUtilities.IsValidateProfile(token));
        }
    }
}
