/*
 * Loads an event's media from SQLite. Only when nothing is stored for that event yet does it fill
 * the store from the web service and download each media file. Results go to a callback rather
 * than being returned, and the callback runs only when at least one media row exists for the
 * event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using fenlarix.shared.Entities;
using fenlarix.shared.ServiceLayer;

namespace fenlarix.shared.DataAccessLayer
{
    public class MediaAccess : Access
    {
        private async Task<List<MediaView>> CallWebAPI(string eventGuid)
        {
            var mediaList = await GenericService.Get<List<MediaView>>("media", eventGuid, null, "id");
            return mediaList;
        }

        public async Task GetMediaList(Func<List<MediaView>, bool> dataReadyHeandler, RessourceManager manager, EventView Event)
        {
            var _media = await _sqLiteImplementation.GetAllData<MediaView>();
            var media = _media.Where(x => x.FK_Event == Event.id);

            // Once any media row exists for the event, this method does not query the service
            // again.
            if (media != null && media.Count() <= 0)
            {
                var listFromOnline = await CallWebAPI(Event.id.ToString()) ?? new List<MediaView>();
                // A null response from the service is treated as an empty list.
                foreach (var mediaViewToGet in listFromOnline)
                {
                    mediaViewToGet.FK_Event = Event.id;
                }

                await _sqLiteImplementation.InsertOrReplaceAllWithChildren(listFromOnline);

                // Rows are stored before their files are fetched, and each download's failure is
                // swallowed, so a row stays stored even when its file could not be downloaded.
                foreach (var mediaViewToGet in listFromOnline)
                {
                    try { await manager.DownloadRessourceTaskAsync(mediaViewToGet.URL, Event.id.ToString(), nameof(MediaView), mediaViewToGet.id.ToString()); }
                    catch (Exception) { }
                }
            }

            var _media2 = await _sqLiteImplementation.GetAllData<MediaView>();
            var _media_Filtered = _media2.Where(x => x.FK_Event == Event.id);

            if (_media_Filtered.Count() > 0)
            {
                var myMedia = new List<MediaView>(_media_Filtered);
                dataReadyHeandler(myMedia);
            }
        }

        public async Task<bool> DeleteSingleMedia(MediaView mediaView)
        {
            await _sqLiteImplementation.DeleteSingleObject(mediaView);
            return true;
        }
    }
}
