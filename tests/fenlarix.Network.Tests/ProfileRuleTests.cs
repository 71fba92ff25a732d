/*
 * Checks that removing one downloaded event from the profile clears its download state and its
 * participant links, while the event row, another event's participants and the event's own
 * pictures stay. Each test instance gets its own throwaway SQLite file and data folder. The
 * constructor points the Android data folder at a temp directory and resets a static setup flag of
 * SQLiteAsyncImplementation before opening the connection, so the once-per-process setup is not
 * skipped for this new file. Dispose closes the connection before deleting the folder, and xUnit
 * creates a new instance per test, so nothing is shared between tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Android.App;
using fenlaRix.droid;
using fenlaRix.droid.data;
using fenlarix.shared;
using fenlarix.shared.DataAccessLayer;
using fenlarix.shared.DataLayer;
using fenlarix.shared.Entities;
using SQLite.Net;
using SQLite.Net.Async;
using SQLite.Net.Platform.XamarinAndroid;
using Xunit;

namespace fenlarix.Network.Tests
{
    /// <summary>
    /// The rule behind deleting a downloaded event in the profile (EventManager.DeleteSingleEvent without deleting
    /// the event row), on a database and data folder of its own.
    /// </summary>
    public class ProfileRuleTests : IDisposable
    {
        readonly string folder = Directory.CreateTempSubdirectory("fenlarix-profile-").FullName;
        readonly SQLiteConnectionWithLock db;
        readonly SQLiteAsyncConnection conn;

        public ProfileRuleTests()
        {
            // Set first so that what the test writes lands in the temp folder that Dispose
            // removes.
            Android.Content.Context.DataFolder = folder;
            typeof(SQLiteAsyncImplementation).GetField("isInitialized", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
            db = new SQLiteConnectionWithLock(new SQLitePlatformAndroid(), new SQLiteConnectionString(Path.Combine(folder, "FenlaRix.db3"), storeDateTimeAsTicks: false));
            // The factory returns the same locked connection on every call, so every async
            // operation in the test runs over the one connection that Dispose closes.
            conn = new SQLiteAsyncConnection(() => db);
        }

        public void Dispose()
        {
            // Closed before the recursive delete so the database file is no longer held open while
            // its folder is removed.
            db.Dispose();
            Directory.Delete(folder, true);
        }

        [Fact]
        public async Task DeletingAnEventKeepsItsRowThePeopleOfOtherEventsAndTheListImages()
        {
            var kept = new EventView { id = Guid.NewGuid(), Name = "Kept", IsDownloaded = true };
            var deleted = new EventView { id = Guid.NewGuid(), Name = "Deleted", IsDownloaded = true, LastDownloadTime = "2026-05-01T08:00:00" };
            // Both is linked to both events and Only just to the deleted one, so the test can tell
            // links that were removed from links that had to stay.
            var both = new PersonView { id = Guid.NewGuid(), LastName = "Both" };
            var only = new PersonView { id = Guid.NewGuid(), LastName = "Only" };
            var events = await Access.Create<EventAccess>(conn);
            await events.InsertOrReplace(null, new List<EventView> { kept, deleted });
            var people = await Access.Create<ParticipantAccess>(conn);
            await people.InsertOrReplace(deleted, new List<PersonView> { both, only });
            var relations = await Access.Create<ParticipantEventAccess>(conn);
            await relations.InsertOrReplace(deleted, new List<PersonView> { both, only });
            await relations.InsertOrReplace(kept, new List<PersonView> { both });
            var files = new AndroidRessourceManager(Application.Context);
            // Builds the path of a dummy picture under the deleted event's folder, in a subfolder
            // named after the entity type.
            string Picture(string entity) => Path.Combine(AndroidStorage.EventPath(Application.Context, deleted.id.ToString()), entity, "x.png");
            foreach (var entity in new[] { "EventView", "PersonView" })
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Picture(entity)));
                File.WriteAllBytes(Picture(entity), new byte[1]);
            }

            await new EventManager(conn).DeleteSingleEvent(files, deleted);

            // Single throws if the row is gone, so this also proves the event row itself survives
            // the delete.
            var stored = (await events.GetLocalEventList(files)).Single(e => e.id == deleted.id);
            Assert.False(stored.IsDownloaded);
            Assert.Null(stored.LastDownloadTime);
            Assert.Empty(await people.GetParticipantListWithoutNull(files, deleted));
            Assert.Equal(new[] { "Both" }, (await people.GetParticipantListWithoutNull(files, kept)).Select(p => p.LastName));
            // The event's own pictures stay, while those stored for its participants are removed.
            Assert.True(File.Exists(Picture("EventView")));
            Assert.False(File.Exists(Picture("PersonView")));
        }
    }
}
