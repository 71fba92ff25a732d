/*
 * Reads and caches tracks for an event from the local SQLite store, falling back to the web
 * service when no stored track belongs to the event. Tracks are selected by FK_Event in memory
 * after loading all stored rows. Tracks are saved as the service returns them, with FK_Event not
 * set here, and no pictures are fetched. GetTrackList returns null when the event has no tracks,
 * while GetTrackListWithoutNull returns an empty list.
 */
using fenlarix.shared.Entities;
using fenlarix.shared.ServiceLayer;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;

namespace fenlarix.shared.DataAccessLayer
{
    public class TrackAccess : Access
    {
        //Récupérer les données de la table track online 
        public async Task<List<TrackView>> CallWebAPI(EventView eventView)
        {
            // A null service reply becomes an empty list.
            List<TrackView> result = await GenericService.Get<List<TrackView>>("Track", eventView.id.ToString(), null) ?? new List<TrackView>();

            return result;
        }

        public async Task<List<TrackView>> GetTrackList(RessourceManager manager, EventView eventView)
        {
            var sw = new System.Diagnostics.Stopwatch();

            sw.Start();

            //Recuperer les données 
            var listFromOffline = await _sqLiteImplementation.GetAllData<TrackView>();

            if (!listFromOffline.Where(x => x.FK_Event == eventView.id).Any())
            {
                // The fetched rows are saved without an FK_Event assignment, so the later filter
                // matches them only through the value the service supplies.
                List<TrackView> listFromOnline = await CallWebAPI(eventView);
                //Sauvegarde en local seulement si on a récupérer des données online 
                await _sqLiteImplementation.InsertOrReplaceAllWithChildren(listFromOnline);
            }

            // listFromOffline is still the pre-fetch snapshot, so this repeats the earlier check
            // and re-reads the store after a fetch.
            if (!listFromOffline.Any(x => x.FK_Event == eventView.id))
            {
                listFromOffline = await _sqLiteImplementation.GetAllData<TrackView>();
            }

            var tracks = listFromOffline.Where(x => x.FK_Event == eventView.id);
            List<TrackView> trackList = null;
            // A missing match leaves trackList null, so callers of GetTrackList must handle null.
            if (tracks != null && tracks.Count() > 0)
            {
                trackList = new List<TrackView>(tracks);
            }

            return trackList;

        }

        /// <summary>
        /// Unlike GetTrackList, this method returns an empty list rather than null. With goOnline,
        /// it refreshes from the service before reading.
        /// </summary>
        public async Task<List<TrackView>> GetTrackListWithoutNull(EventView eventView, bool goOnline = false)
        {
            if (goOnline)
                await DownloadTracksToDB(eventView);

            var allTracks = await _sqLiteImplementation.GetAllData<TrackView>();
            if (allTracks == null || allTracks.Count == 0)
            {
                return new List<TrackView>();
            }

            return allTracks.FindAll((obj) => { return obj.FK_Event == eventView.id; });
        }

        public async Task<bool> DeleteSingleTrack(TrackView trackView)
        {
            await _sqLiteImplementation.DeleteSingleObject(trackView);
            return true;
        }

        public async Task<bool> DeleteTrackList(List<TrackView> trackViews)
        {
            await _sqLiteImplementation.DeleteListOfData(trackViews);
            return true;
        }

        public async Task InsertOrReplace(EventView eventView, List<TrackView> trackViews)
        {
            // A null or empty list is ignored, and rows are stored with whatever FK_Event they
            // already carry.
            if (trackViews != null && trackViews.Any())
            {
                await _sqLiteImplementation.InsertOrReplaceAllWithChildren(trackViews);
            }
        }

        async Task DownloadTracksToDB(EventView eventView)
        {
            var result = await CallWebAPI(eventView);
            if (result == null || !result.Any())
            {
                return;
            }

            // The service result is stored directly, without tagging or picture downloads.
            await _sqLiteImplementation.InsertOrReplaceAllWithChildren(result);
        }
    }
}
