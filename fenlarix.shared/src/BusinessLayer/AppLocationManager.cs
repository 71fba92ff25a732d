/*
 * Manages an event's app locations through an AppLocationAccess created anew for each call on the
 * shared SQLite connection. Server update records are applied in two steps: ApplyUpdates deletes
 * local entities, stores changed entities fetched from the web API and flags which updates still
 * need a picture download, and ApplyImageUpdates then downloads each entity's Picture. Each Update
 * carries the outcome in UpdateIsFinished and ImageUpdatePending. ApplyImageUpdates finds entities
 * only in the local database, so entities ApplyUpdates has not yet stored are marked finished
 * without a download.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using fenlarix.shared.DataAccessLayer;
using fenlarix.shared.Entities;
using Newtonsoft.Json.Linq;
using SQLite.Net.Async;

namespace fenlarix.shared.BusinessLayer
{
    public class AppLocationManager
    {
        private readonly SQLiteAsyncConnection _connectionToSQLite;

        public AppLocationManager(SQLiteAsyncConnection conn)
        {
            _connectionToSQLite = conn;
        }


        /// <summary>
        /// goOnline and progressReport go straight to the access layer; only the sort by Order is
        /// done here.
        /// </summary>
        public async Task<List<AppLocationView>> GetAppLocationList(RessourceManager manager, EventView Event, bool goOnline = false, Action<float> progressReport = null)
        {
            var accessClass = await Access.Create<AppLocationAccess>(_connectionToSQLite);
            var entities = await accessClass.GetAppLocationListWithoutNull(manager, Event, goOnline, progressReport);
            return entities.OrderBy(x => x.Order).ToList();
        }

        public async Task<AppLocationView> GetSingleLocation(string locationId, EventView Event, RessourceManager manager)
        {
            var accessClass = await Access.Create<AppLocationAccess>(_connectionToSQLite);
            var entities = await accessClass.GetAppLocationListWithoutNull(manager, Event);
            // Guid.Parse runs inside the predicate, so a malformed locationId throws a
            // FormatException once any location is present, but yields null when the list is
            // empty.
            return entities.FirstOrDefault(x => x.id == Guid.Parse(locationId));
        }

        public async Task ApplyUpdates(EventView eventView, List<Update> updates)
        {
            if (updates.Count == 0) return;
            var accessClass = await Access.Create<AppLocationAccess>(_connectionToSQLite);

            // Hole die zu verändernden Urls uns sie entsprechenden CRUDs
            var updateOrCreateCRUD = updates.FindAll(update => update.CRUD == CRUD.create || update.CRUD == CRUD.update);
            var deleteCRUD = updates.FindAll(update => update.CRUD == CRUD.delete);

            // Führe die Delete-CRUDs durch
            if (deleteCRUD.Count > 0)
            {
                var entities = await accessClass.GetAppLocationListWithoutNull(null, eventView, false, null);
                // Delete updates are matched to locally stored locations by id string; ids with no
                // local match delete nothing, yet their updates are still marked finished below.
                var realDeleteEntities = entities.FindAll(x => deleteCRUD.Any(y => y.EnitiyId == x.id.ToString()));
                await accessClass.DeleteAppLocationList(realDeleteEntities);
                foreach (var update in updates)
                {
                    if (deleteCRUD.Contains(update))
                    {
                        update.UpdateIsFinished = true;
                    }
                }
            }

            // Führe die Create/Update-CRUDs durch
            if (updateOrCreateCRUD.Count <= 0) return;
            // Hole die Daten aus der WebAPI (Für Update) ...
            var entitiesFromWebAPI = await accessClass.CallWebAPI(eventView);
            // Server entities are kept for every create or update id, including updates skipped
            // below because an image is still pending, so their data is written anyway.
            var editedEntitiesFromWebAPI = entitiesFromWebAPI.FindAll(x => updateOrCreateCRUD.Any(y => x.id.ToString() == y.EnitiyId));

            // Hole die Daten aus der lokalen Datenbank (Für Create)
            var entitiesFromDatabase = await accessClass.GetAppLocationListWithoutNull(null, eventView, false, null);

            foreach (var update in updates)
            {
                if (!updateOrCreateCRUD.Contains(update)) continue;
                // An update already waiting for an image keeps both of its flags unchanged.
                if (update.ImageUpdatePending == true) continue;
                var entityFromWebAPI = entitiesFromWebAPI.Find(x => x.id.ToString() == update.EnitiyId);
                if (update.CRUD == CRUD.create)
                {
                    // A create needs a download whenever the server entity has a picture; an
                    // entity not found on the server needs none.
                    update.ImageUpdatePending = entityFromWebAPI != null && !string.IsNullOrEmpty(entityFromWebAPI.Picture);
                }
                else // CRUD == update
                {
                    var entityFromDatabase = entitiesFromDatabase.Find(x => x.id.ToString() == update.EnitiyId);
                    update.ImageUpdatePending = false;
                    if (entityFromWebAPI != null && entityFromDatabase != null)
                    {
                        // Example: local Picture "a.png" and server "b.png" give pending true and
                        // so finished false; equal pictures or an empty server picture give false.
                        update.ImageUpdatePending = !string.IsNullOrEmpty(entityFromWebAPI.Picture) &&
                                                    entityFromWebAPI.Picture != entityFromDatabase.Picture;
                    }
                    else
                    {
                        // An update for an entity not yet stored locally is handled like a create;
                        // with no server entity the flag stays false.
                        if (entityFromWebAPI != null && entityFromDatabase == null)
                        {
                            update.ImageUpdatePending = !string.IsNullOrEmpty(entityFromWebAPI.Picture);
                        }
                    }
                }
                // Updates needing no image are complete now; the rest are completed by
                // ApplyImageUpdates.
                update.UpdateIsFinished = !update.ImageUpdatePending;
            }
            
            await accessClass.InsertOrReplace(eventView, editedEntitiesFromWebAPI);
        }

        public async Task ApplyImageUpdates(EventView eventView, List<Update> updates, RessourceManager manager, Action onNextDownloadStarts)
        {
            // Führe die Create/Update-CRUDs durch
            if (updates.Count == 0) return;
            var accessClass = await Access.Create<AppLocationAccess>(_connectionToSQLite);

            var entities = await accessClass.GetAppLocationListWithoutNull(null, eventView, false, null);

            if (entities == null) return;

            foreach (var update in updates)
            {
                // Called before every update, including those that end without any download.
                onNextDownloadStarts();

                var entity = entities.Find(x => x.id.ToString() == update.EnitiyId);
                if (entity != null)
                {
                    // Stored resources go before any download, so an entity whose Picture is now
                    // empty ends with none.
                    manager.DeleteRessourcesForEntity(eventView.id.ToString(), nameof(AppLocationView), entity.id.ToString());
                }

                if (entity == null || entity.Picture == null || entity.Picture == "")
                {
                    update.UpdateIsFinished = true;
                    continue;
                }

                // The download result decides whether the update counts as finished; the resource
                // is keyed by the update's EventId and EnitiyId.
                update.UpdateIsFinished = await manager.DownloadRessourceTaskAsync(entity.Picture, update.EventId, nameof(AppLocationView), update.EnitiyId);
            }
        }

        

        
        public async Task DeleteAppLocationList(EventView eventView)
        {
            var accessClass = await Access.Create<AppLocationAccess>(_connectionToSQLite);
            // Reads every location stored locally for the event, with no RessourceManager, and
            // deletes them all.
            var allAppLocations = await accessClass.GetAppLocationListWithoutNull(null, eventView, false, null);
            
            await accessClass.DeleteAppLocationList(allAppLocations);
        }
    }
}
