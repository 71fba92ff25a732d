/*
 * Mirrors an event's locations from the web service into SQLite and serves them back filtered by
 * event. GetLocationListWithoutNull may first call DownloadLocationsToDB, which passes the service
 * list to InsertOrReplace. InsertOrReplace stamps each location's FK_Event before storing, and the
 * read filters every stored location on that field.
 */
using System.Threading.Tasks;
using System.Collections.Generic;
using fenlarix.shared.ServiceLayer;
using fenlarix.shared.Entities;
using System.Linq;

namespace fenlarix.shared.DataAccessLayer
{
    public class LocationAccess : Access
    {
        /// <summary>
        /// Returns the service result unchanged, which may be null; DownloadLocationsToDB checks
        /// for that before storing anything.
        /// </summary>
        public async Task<List<LocationView>> CallWebAPI(EventView eventView)
        {
            var locationList = await GenericService.Get<List<LocationView>>("location", eventView.id.ToString(), null, "id");
            return locationList;
        }

        /// <summary>
        /// Without goOnline only local data is read. An empty or null store gives an empty list
        /// rather than null.
        /// </summary>
        public async Task<List<LocationView>> GetLocationListWithoutNull(EventView eventView, bool goOnline = false)
        {
            if (goOnline)
            {
                await DownloadLocationsToDB(eventView);
            }

            List<LocationView> listFromOffline = await _sqLiteImplementation.GetAllData<LocationView>();

            if (listFromOffline == null || listFromOffline.Count == 0)
            {
                return new List<LocationView>();
            }
            // Only rows whose FK_Event matches are returned; the download and InsertOrReplace
            // below set FK_Event.
            return listFromOffline.FindAll(obj => obj.FK_Event == eventView.id);

        }

        public async Task<bool> DeleteSingleLocation(LocationView locationView)
        {
            await _sqLiteImplementation.DeleteSingleObject(locationView);
            return true;
        }

        /// <summary>
        /// Deletes the given rows as passed; true is returned whenever the awaited delete finishes.
        /// </summary>
        public async Task<bool> DeleteLocationList(List<LocationView> locationViews)
        {
            await _sqLiteImplementation.DeleteListOfData(locationViews);
            return true;
        }

        /// <summary>
        /// Items are linked to eventView before they are stored.
        /// </summary>
        public async Task InsertOrReplace(EventView eventView, List<LocationView> locationViews)
        {
            if (locationViews != null && locationViews.Any())
            {
                foreach (var location in locationViews)
                {
                    location.FK_Event = eventView.id;
                }
                await _sqLiteImplementation.InsertOrReplaceAllWithChildren(locationViews);
            }
        }

        private async Task DownloadLocationsToDB(EventView eventView)
        {
            var listFromOnline = await CallWebAPI(eventView);
            // A null or empty service answer returns early, so previously stored locations are
            // kept rather than cleared.
            if (listFromOnline == null || !listFromOnline.Any())
            {
                return;
            }            

            // Stored as received from the service, linked to the event, with no picture
            // download.
            await InsertOrReplace(eventView, listFromOnline);
        }
    }
}
