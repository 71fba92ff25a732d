/*
 * Reads and caches location records for an event. The local SQLite store is checked first, and the
 * web service is asked when the store holds nothing for that event or when a refresh is requested.
 * Rows from the service get FK_Event set to the event's id before saving, because every read
 * filters all stored rows by that field in memory. Each row with a Picture also has its file
 * fetched through the RessourceManager, keyed by the event id, the "AppLocationView" category and
 * the row id.
 */
using fenlarix.shared.Entities;
using fenlarix.shared.ServiceLayer;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace fenlarix.shared.DataAccessLayer
{
    public class AppLocationAccess : Access
    {
        //Récupérer les données de la table AppLocation online 
        public async Task<List<AppLocationView>> CallWebAPI(EventView eventView)
        {
            // A null reply from the service becomes an empty list, so callers can loop over the
            // result without a null check.
            List<AppLocationView> result = await GenericService.Get<List<AppLocationView>>("AppLocation", eventView.id.ToString(), null) ?? new List<AppLocationView>();

            return result;
        }

        public async Task<List<AppLocationView>> GetAppLocationList(RessourceManager manager, EventView eventView)
        {
            //Recuperer les données 
            var listFromOffline = await _sqLiteImplementation.GetAllData<AppLocationView>();

            // GetAllData loads rows of every event, and the filter to this event happens here in
            // memory.
            List<AppLocationView> locationsList = listFromOffline.Where(x => x.FK_Event == eventView.id).ToList();

            // The service is only asked when nothing is cached for this event; cached rows are
            // never refreshed by this method.
            if (!locationsList.Any())
            {
                List<AppLocationView> listFromOnline = await CallWebAPI(eventView);
                //Sauvegarde en local seulement si on a récupérer des données online 
                foreach (var e in listFromOnline)
                {
                    // The tag must be set before saving, or the filter on the re-read would not
                    // find these rows.
                    e.FK_Event = eventView.id;
                }
                // Rows are stored before their pictures are fetched, so a failing download leaves
                // the rows already saved.
                await _sqLiteImplementation.InsertOrReplaceAllWithChildren(listFromOnline);
                foreach (var s in listFromOnline)
                {
                    if (!string.IsNullOrEmpty(s.Picture))
                    {
                        await manager.DownloadRessourceTaskAsync(s.Picture, eventView.id.ToString(), "AppLocationView", s.id.ToString());
                    }
                }
            }

            // locationsList is not reassigned after the fetch, so this is still true and the store
            // is re-read. If the service returned nothing, the result is an empty list.
            if (!locationsList.Any())
            {
                listFromOffline = await _sqLiteImplementation.GetAllData<AppLocationView>();
                locationsList = listFromOffline.Where(x => x.FK_Event == eventView.id).ToList();
            }

            return locationsList;

        }

        /// <summary>
        /// With goOnline the service is queried and saved first on every call. The method returns
        /// an empty list rather than null when the store is empty.
        /// </summary>
        public async Task<List<AppLocationView>> GetAppLocationListWithoutNull(RessourceManager manager, EventView eventView, bool goOnline = false, Action<float> progressReport = null)
        {
            if (goOnline)
                await DownloadAppLocationsToDB(manager, eventView, progressReport);

            var allAppLocations = await _sqLiteImplementation.GetAllData<AppLocationView>();
            if (allAppLocations == null || allAppLocations.Count == 0)
            {
                return new List<AppLocationView>();
            }

            // FindAll returns a new list holding only this event's rows.
            return allAppLocations.FindAll((obj) => { return obj.FK_Event == eventView.id; });
        }

        public async Task<bool> DeleteSingleAppLocation(AppLocationView appLocationView)
        {
            await _sqLiteImplementation.DeleteSingleObject(appLocationView);
            return true;
        }

        public async Task<bool> DeleteAppLocationList(List<AppLocationView> appLocationViews)
        {
            await _sqLiteImplementation.DeleteListOfData(appLocationViews);
            return true;
        }

        public async Task InsertOrReplace(EventView eventView, List<AppLocationView> appLocationViews)
        {
            // A null or empty list stores nothing and leaves FK_Event untouched.
            if (appLocationViews != null && appLocationViews.Any())
            {
                //Parcourir le résultat pour ajouter les foreignkeys manquantes 
                foreach (var s in appLocationViews)
                {
                    s.FK_Event = eventView.id;
                }
                await _sqLiteImplementation.InsertOrReplaceAllWithChildren(appLocationViews);
            }
        }

        /// <summary>
        /// Downloads every picture first and then saves all rows through InsertOrReplace. Null
        /// entries are skipped for download but still counted for progress.
        /// </summary>
        async Task DownloadAppLocationsToDB(RessourceManager manager, EventView eventView, Action<float> progressReport)
        {
            var result = await CallWebAPI(eventView);
            if (result == null || !result.Any())
            {
                return;
            }

            var progressCounter = 0;
            foreach (var location in result)
            {
                if (location != null)
                    if (location.Picture != null && location.Picture != "")
                    {
                        await manager.DownloadRessourceTaskAsync(location.Picture, eventView.id.ToString(), "AppLocationView", location.id.ToString());
                    }

                // Progress is reported before the counter increments. For 4 items it reports 0,
                // 0.25, 0.5 and 0.75, and never reaches 1.
                progressReport?.Invoke(((float)progressCounter / result.Count));
                progressCounter++;
            }

            await InsertOrReplace(eventView, result);
        }
    }
}
