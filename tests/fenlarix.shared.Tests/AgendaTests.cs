/*
 * Stores an event's tracks and sessions through the Access layer and checks how AgendaManager
 * folds them into a linear agenda. All rows go into one database file shared by every test in the
 * class. Each stored event gets a fresh id, so a test only reads its own tracks and sessions. A
 * stub resource manager stands in so that building the agenda causes no downloads or file
 * deletions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using fenlarix.shared.BusinessLayer;
using fenlarix.shared.DataAccessLayer;
using fenlarix.shared.Entities;
using SQLite.Net;
using SQLite.Net.Async;
using SQLite.Net.Platform.XamarinAndroid;
using Xunit;

namespace fenlarix.shared.Tests
{
    public class AgendaTests
    {
        // SQLiteAsyncImplementation creates the tables once per process, so all tests share one database.
        static readonly SQLiteAsyncConnection conn = Open();

        static SQLiteAsyncConnection Open()
        {
            var path = Path.Combine(Path.GetTempPath(), "agenda-" + Guid.NewGuid() + ".db3");
            // With storeDateTimeAsTicks false, DateTime values are stored as text. The factory
            // below hands out this same locked connection on every call.
            var connectionWithLock = new SQLiteConnectionWithLock(new SQLitePlatformAndroid(), new SQLiteConnectionString(path, storeDateTimeAsTicks: false));
            return new SQLiteAsyncConnection(() => connectionWithLock);
        }

        /// <summary>
        /// Reports every download as successful and ignores every delete request, so the agenda can
        /// be built without network or files.
        /// </summary>
        class NoRessources : RessourceManager
        {
            public override Task<bool> DownloadRessourceTaskAsync(string url, string eventId, string entityName, string entityId) => Task.FromResult(true);
            public override void DeleteRessourcesForEntity(string eventId, string entityName, string entityId) { }
            public override void DeleteEventFolder(string eventId) { }
        }

        /// <summary>
        /// Two tracks fall on the first day and one on the second, which reuses the name Keynote.
        /// One session falls on a third day with no track at all. The linear flag goes straight
        /// onto the event.
        /// </summary>
        static async Task<EventView> StoreEvent(bool linear)
        {
            var ev = new EventView { id = Guid.NewGuid(), Name = "Conf", ShowMyAgendaAsLinearList = linear };
            var day1 = new DateTime(2026, 5, 4, 9, 0, 0);
            var keynote = new TrackView { id = Guid.NewGuid(), Name = "Keynote", Day = day1.Date, FK_Event = ev.id };
            var dev = new TrackView { id = Guid.NewGuid(), Name = "Dev", Day = day1.Date, FK_Event = ev.id };
            var closing = new TrackView { id = Guid.NewGuid(), Name = "Keynote", Day = day1.Date.AddDays(1), FK_Event = ev.id };
            // Every session lasts one hour and gets empty speaker and document lists rather than
            // null ones.
            SessionView Session(string title, DateTime start, params Guid[] tracks) => new SessionView
            {
                id = Guid.NewGuid(), Title = title, Startdate = start, Enddate = start.AddHours(1), FK_Event = ev.id,
                FK_Tracks = tracks.ToList(), FK_Speaker = new List<Guid>(), FK_Documents = new List<Guid>()
            };
            await (await Access.Create<TrackAccess>(conn)).InsertOrReplace(ev, new List<TrackView> { keynote, dev, closing });
            await (await Access.Create<SessionAccess>(conn)).InsertOrReplace(ev, new List<SessionView>
            {
                Session("Opening", day1, keynote.id),
                Session("Async C#", day1.AddHours(2), dev.id),
                Session("Closing", day1.AddDays(1), closing.id),
                Session("No track", day1.AddDays(2))
            });
            return ev;
        }

        [Fact]
        public async Task LinearAgendaHasOneTrackPerDay()
        {
            var ev = await StoreEvent(true);

            var agenda = await new AgendaManager(conn).GetAgendaPrepared(new NoRessources(), ev);

            // In the linear agenda the two first-day tracks merge into one named after the
            // formatted day, and the second day adds one more. The trackless session on the third
            // day yields no entry.
            Assert.Equal(new[] { "4.5.2026", "5.5.2026" }, agenda.AgendaDays.SelectMany(d => d.AgendaTracks).Select(t => t.TrackView.Name));
            // The merged first-day track holds the sessions of both original tracks: Opening at
            // 09:00, then Async C# at 11:00.
            Assert.Equal(new[] { "Opening", "Async C#" }, agenda.AgendaDays[0].AgendaTracks.Single().SessionViews.Select(s => s.Title));
        }
    }
}
