/*
 * Reads and caches sponsors for an event. The local SQLite store comes first, and the web service
 * is used when nothing is stored for the event or when a refresh is asked for. Before saving, each
 * sponsor from the service is tagged with the event id in FK_Event, since reads pick an event's
 * rows from all stored rows by that field. Sponsors with a Picture have it fetched through the
 * RessourceManager under "SponsorView" with the event and sponsor ids.
 */
using fenlarix.shared.Entities;
using fenlarix.shared.ServiceLayer;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace fenlarix.shared.DataAccessLayer
{
    public class SponsorAccess : Access
    {
        //Récupérer les données de la table sponsor online 
        public async Task<List<SponsorView>> CallWebAPI(EventView eventView)
        {
            // A null service reply is turned into an empty list, so the loops below run zero times
            // instead of failing.
            List<SponsorView> result = await GenericService.Get<List<SponsorView>>("sponsor", eventView.id.ToString(), null) ?? new List<SponsorView>();

            return result;
        }

        public async Task<List<SponsorView>> GetSponsorList(RessourceManager manager, EventView eventView)
        {
            //Recuperer les données 
            var listFromOffline = await _sqLiteImplementation.GetAllData<SponsorView>();

            // Every stored sponsor is loaded and filtered here to the requested event.
            List<SponsorView> sponsorsList = listFromOffline.Where(x => x.FK_Event == eventView.id).ToList();

            // The service is only asked when the event has no cached sponsors. An existing cache
            // is returned as is.
            if (!sponsorsList.Any())
            {
                List<SponsorView> listFromOnline = await CallWebAPI(eventView);
                //Sauvegarde en local seulement si on a récupérer des données online 
                foreach (var e in listFromOnline)
                {
                    // Without this tag the re-read filter below would not match the saved rows.
                    e.FK_Event = eventView.id;
                }
                // Saving happens before the picture downloads, so rows remain stored even if a
                // download fails.
                await _sqLiteImplementation.InsertOrReplaceAllWithChildren(listFromOnline);
                foreach (var s in listFromOnline)
                {
                    if (!string.IsNullOrEmpty(s.Picture))
                    {
                        await manager.DownloadRessourceTaskAsync(s.Picture, eventView.id.ToString(), "SponsorView", s.id.ToString());
                    }
                }
            }

            // sponsorsList is still the empty pre-fetch result, so the store is read again to
            // return what was just saved.
            if (!sponsorsList.Any())
            {

                listFromOffline = await _sqLiteImplementation.GetAllData<SponsorView>();
                sponsorsList = listFromOffline.Where(x => x.FK_Event == eventView.id).ToList();
            }

            return sponsorsList;

        }

        /// <summary>
        /// goOnline forces a service download and save on each call. An empty store yields an empty
        /// list, never null.
        /// </summary>
        public async Task<List<SponsorView>> GetSponsorListWithoutNull(RessourceManager manager, EventView eventView, bool goOnline = false, Action<float> progressReport = null)
        {
            if (goOnline)
                await DownloadSponsorsToDB(manager, eventView, progressReport);

            var allSponsors = await _sqLiteImplementation.GetAllData<SponsorView>();
            if (allSponsors == null || allSponsors.Count == 0)
            {
                return new List<SponsorView>();                
            }

            // Keeps only this event's sponsors in a new list.
            return allSponsors.FindAll((obj) => { return obj.FK_Event == eventView.id; });
        }

        public async Task<bool> DeleteSingleSponsor(SponsorView sponsorView)
        {
            await _sqLiteImplementation.DeleteSingleObject(sponsorView);
            return true;
        }

        public async Task<bool> DeleteSponsorList(List<SponsorView> sponsorViews)
        {
            await _sqLiteImplementation.DeleteListOfData(sponsorViews);
            return true;
        }

        public async Task InsertOrReplace(EventView eventView, List<SponsorView> sponsorViews)
        {
            // Nothing is tagged or saved for a null or empty list.
            if (sponsorViews != null && sponsorViews.Count > 0)
            {
                //Parcourir le résultat pour ajouter les foreignkeys manquantes 
                foreach (var s in sponsorViews)
                {
                    s.FK_Event = eventView.id;
                }
                await _sqLiteImplementation.InsertOrReplaceAllWithChildren(sponsorViews);
            }
        }

        /// <summary>
        /// Pictures are all downloaded before any sponsor is saved through InsertOrReplace. A null
        /// entry skips its download but still advances progress.
        /// </summary>
        async Task DownloadSponsorsToDB(RessourceManager manager, EventView eventView, Action<float> progressReport)
        {
            var result = await CallWebAPI(eventView);
            if (result == null || !result.Any())
            {
                return;
            }

            var progressCounter = 0;
            foreach (var sponsor in result)
            {
                //Sauvegarder les fichiers dans le dossier local 
                if (sponsor != null)
                    if (sponsor.Picture != null && sponsor.Picture != "")
                    {
                        await manager.DownloadRessourceTaskAsync(sponsor.Picture, eventView.id.ToString(), "SponsorView", sponsor.id.ToString());
                    }

                // The fraction is taken before incrementing. With 5 sponsors it reports 0, 0.2,
                // 0.4, 0.6 and 0.8.
                progressReport?.Invoke(((float)progressCounter / result.Count));
                progressCounter++;
            }

            await InsertOrReplace(eventView, result);
        }
    }
}
