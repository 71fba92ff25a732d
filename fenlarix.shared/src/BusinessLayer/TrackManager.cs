/*
 * Reads and maintains the locally stored tracks of an event. Each method builds a TrackAccess from
 * the shared SQLite connection. ApplyUpdates removes tracks named by delete records and writes
 * online copies of those named by create or update records. Tracks have no picture step, so every
 * handled record is marked finished at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using fenlarix.shared.DataAccessLayer;
using fenlarix.shared.Entities;
using SQLite.Net.Async;

namespace fenlarix.shared.BusinessLayer
{
    public class TrackManager
    {
        private readonly SQLiteAsyncConnection _connectionToSql;

        public TrackManager(SQLiteAsyncConnection conn)
        {
            _connectionToSql = conn;
        }

        public async Task<List<TrackView>> GetTracksList(EventView eventView)
        {
            TrackAccess TrackAccess   = await Access.Create<TrackAccess>(_connectionToSql);
            List<TrackView> tracklist = await  TrackAccess.GetTrackListWithoutNull(eventView);

            return tracklist;
        }

        public async Task<List<TrackView>> GetTracksListForInitialDownload(EventView eventView)
        {
            TrackAccess TrackAccess = await Access.Create<TrackAccess>(_connectionToSql);
            // The only difference from GetTracksList is the true passed as the second argument to
            // GetTrackListWithoutNull.
            List<TrackView> tracklist = await TrackAccess.GetTrackListWithoutNull(eventView, true);

            return tracklist;
        }

        public async Task<TrackView> GetTrack(String trackId, EventView eventView)
        {
            TrackAccess TrackAccess = await Access.Create<TrackAccess>(_connectionToSql);
            // Guid.Parse throws FormatException for text that is not a GUID; if no track matches,
            // the method returns null.
            TrackView track = (await TrackAccess.GetTrackListWithoutNull(eventView)).FirstOrDefault(x => x.id == Guid.Parse(trackId));

            return track;
        }

        public async Task ApplyUpdates(EventView eventView, List<Update> updates)
        {
            if(updates.Count == 0)
            {
                return;
            }
            TrackAccess trackAccess = await Access.Create<TrackAccess>(_connectionToSql);

            // Records of any other CRUD kind fall into neither list and are ignored.
            List<Update> updateOrCreateCRUD = updates.FindAll(update => update.CRUD == CRUD.create || update.CRUD == CRUD.update);
            List<Update> deleteCRUD = updates.FindAll(update => update.CRUD == CRUD.delete);

            //Handle deletions
            if (deleteCRUD.Count > 0)
            {
                // Tracks are matched by comparing EnitiyId with the id's ToString text.
                List<TrackView> tracksToDelete = (await trackAccess.GetTrackListWithoutNull(eventView))
                                                         .FindAll(x => deleteCRUD.Any(y => y.EnitiyId == x.id.ToString()));
                await trackAccess.DeleteTrackList(tracksToDelete);

                foreach (var update in updates)
                {
                    if (deleteCRUD.Contains(update))
                    {
                        // Delete records are marked finished even when no stored track matched
                        // them.
                        update.UpdateIsFinished = true;
                    }
                }
            }

            //Handle create or update
            if (updateOrCreateCRUD.Count > 0)
            {
                // Ids that are missing from the online list are not written, yet their records are
                // still marked finished below.
                List<TrackView> updatedTracks = (await trackAccess.CallWebAPI(eventView))
                    .FindAll(x => updateOrCreateCRUD.Any(y => x.id.ToString() == y.EnitiyId));

                foreach (Update update in updates)
                {
                    if (updateOrCreateCRUD.Contains(update))
                    {
                        // These flags are set before the write below runs, so a failed write still
                        // leaves them set to true.
                        update.UpdateIsFinished = true;
                    }
                }

                await trackAccess.InsertOrReplace(eventView, updatedTracks);
            }
        }

        public async Task DeleteTrackList(EventView eventView)
        {
            TrackAccess trackAccess = await Access.Create<TrackAccess>(_connectionToSql);  
            // Deletes every stored track of the event, not only the tracks named by update
            // records.
            await trackAccess.DeleteTrackList(await trackAccess.GetTrackListWithoutNull(eventView));
        }
    }
}
