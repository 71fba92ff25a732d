/*
 * Manages the stored locations of an event over one shared SQLite async connection, opening a
 * fresh LocationAccess through Access.Create in each method and delegating reads, deletes and
 * stores to it. ApplyUpdates takes a batch of update records and splits them by CRUD kind. Deletes
 * remove the matching locally stored locations. Creates and updates fetch the event's locations
 * from the web API and store only those whose id is named in the batch. A location matches an
 * update when its id, as a string, equals the update's EnitiyId.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using fenlarix.shared.DataAccessLayer;
using fenlarix.shared.Entities;
using SQLite.Net.Async;

namespace fenlarix.shared.BusinessLayer
{
    public class LocationManager
    {
        private readonly SQLiteAsyncConnection _connectionToSql;



        public LocationManager(SQLiteAsyncConnection conn)
        {
            _connectionToSql = conn;
        }




        public async Task<List<LocationView>> GetLocationListFromOnline(EventView eventView)
        {
            var locationAccess = await Access.Create<LocationAccess>(_connectionToSql);
            // Differs from GetLocationListWithouthandler only in passing true as the second
            // argument.
            return await locationAccess.GetLocationListWithoutNull(eventView, true);

        }

        public async Task<List<LocationView>> GetLocationListWithouthandler(EventView eventView)
        {

            
            var locationAccess = await Access.Create<LocationAccess>(_connectionToSql);
            return await locationAccess.GetLocationListWithoutNull(eventView, false);
        }

        public async Task ApplyUpdates(EventView eventView, List<Update> updates)
        {
            // An empty batch returns before any access object is created; a null list throws here.
            if (updates.Count == 0)
            {
                return;
            }
            var locationAccess = await Access.Create<LocationAccess>(_connectionToSql);

            // Updates with any other CRUD value fall into neither list and are never flagged
            // finished.
            var updateOrCreateCRUD = updates.FindAll(update => update.CRUD == CRUD.create || update.CRUD == CRUD.update);
            var deleteCRUD = updates.FindAll(update => update.CRUD == CRUD.delete);

            if (deleteCRUD.Count > 0)
            {
                // For example, an update with EnitiyId "7" selects the stored location whose id is
                // 7.
                var locationToDelete = (await locationAccess.GetLocationListWithoutNull(eventView, false))
                   .FindAll(x => deleteCRUD.Any(y => y.EnitiyId == x.id.ToString()));

                await locationAccess.DeleteLocationList(locationToDelete);

                foreach (var item in updates)
                {
                    if (deleteCRUD.Contains(item))
                    {
                        item.UpdateIsFinished = true;
                    }
                }
            }
            if(updateOrCreateCRUD.Count > 0)
            {
             
	     // The whole list for the event is fetched, then filtered, so locations not named in the
	     // batch are not stored.
	     var locationsToStore = (await locationAccess.CallWebAPI(eventView)).FindAll(x => updateOrCreateCRUD.Any(y => x.id.ToString() == y.EnitiyId));
                foreach (var item in updates)
                {
                    if (updateOrCreateCRUD.Contains(item))
                    {
                        item.UpdateIsFinished = true;
                    }
                }

                await locationAccess.InsertOrReplace(eventView, locationsToStore);
            }
        }

        public async Task DeleteLocationList(EventView eventView)
        {
            var locationAccess = await Access.Create<LocationAccess>(_connectionToSql);
            var locationList = await locationAccess.GetLocationListWithoutNull(eventView, false);
            // Removes every location that the unflagged read returns for this event.
            await locationAccess.DeleteLocationList(locationList);
        }
    }
}
