/*
 * Keeps a local SQLite copy of an event's exhibitors in step with the web service and reads it
 * back per event. GetExhibitorListWithoutNull can first run DownloadExhibitorsToDB. That method
 * fetches the name-sorted list through CallWebAPI, downloads each exhibitor's picture through the
 * RessourceManager, then stores all rows via InsertOrReplace, which stamps FK_Event. The read side
 * loads every stored exhibitor and filters by FK_Event in memory, so rows without that stamp are
 * not returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using fenlarix.shared.Entities;
using fenlarix.shared.ServiceLayer;

namespace fenlarix.shared.DataAccessLayer
{
    public class ExhibitorAccess : Access
    {
        /// <summary>
        /// Fetches one event's exhibitors from the service and returns them ordered by Name; the
        /// result is never null.
        /// </summary>
        public async Task<List<ExhibitorView>> CallWebAPI(EventView eventView)
        {
            var _exhibitors = await GenericService.Get<List<ExhibitorView>>("Exhibitor", eventView.id.ToString(), null, "id");
            // A null response becomes an empty list before OrderBy runs.
            return (_exhibitors ?? new List<ExhibitorView>()).OrderBy(o => o.Name).ToList();
        }

        private async Task<ExhibitorView> CallWebApiForSingleData(string eventGuid, string entityId)
        {
            return await GenericService.Get<ExhibitorView>("Exhibitor", eventGuid, entityId, "id");
        }

        /// <summary>
        /// With goOnline false nothing is fetched and only stored rows are read. Returns an empty
        /// list, never null, when the store is empty or holds nothing for this event.
        /// </summary>
        public async Task<List<ExhibitorView>> GetExhibitorListWithoutNull(RessourceManager manager, EventView eventView, bool goOnline = false, Action<float> progressReport = null)
        {
            if (goOnline)
            {
                await DownloadExhibitorsToDB(manager, eventView, progressReport);
            }

            List<ExhibitorView> listFromOffline = await _sqLiteImplementation.GetAllData<ExhibitorView>();

            if (listFromOffline == null || listFromOffline.Count == 0)
            {
                return new List<ExhibitorView>();
            }
            return listFromOffline.FindAll(obj => obj.FK_Event == eventView.id);

        }

        /// <summary>
        /// Returns true whenever the awaited delete call completes; no path here returns false.
        /// </summary>
        public async Task<bool> DeleteSingleExhibitor(ExhibitorView exhibitorView)
        {
            await _sqLiteImplementation.DeleteSingleObject(exhibitorView);
            return true;
        }

        public async Task<bool> DeleteExhibitorList(List<ExhibitorView> exhibitorViews)
        {
            await _sqLiteImplementation.DeleteListOfData(exhibitorViews);
            return true;
        }

        /// <summary>
        /// Null or empty input stores nothing. Each item's FK_Event is overwritten with the event
        /// id before saving, which is what lets GetExhibitorListWithoutNull find it again.
        /// </summary>
        public async Task InsertOrReplace(EventView eventView, List<ExhibitorView> exhibitorViews)
        {
            if (exhibitorViews != null && exhibitorViews.Any())
            {
                foreach (var exhibitorView in exhibitorViews)
                {
                    exhibitorView.FK_Event = eventView.id;
                }

                await _sqLiteImplementation.InsertOrReplaceAllWithChildren(exhibitorViews);
            }
        }

        /// <summary>
        /// Pictures are fetched one at a time before any row is stored, so an exception from a
        /// download leaves the method before InsertOrReplace and none of the fetched exhibitors are
        /// saved.
        /// </summary>
        private async Task DownloadExhibitorsToDB(RessourceManager manager, EventView eventView, Action<float> progressReport)
        {
            var listFromOnline = await CallWebAPI(eventView);
            if (listFromOnline == null || !listFromOnline.Any())
            {
                return;
            }
            for (int x = 0; x < listFromOnline.Count; x++)
            {
                if (listFromOnline[x] != null)
                {
                    // Exhibitors with a null or empty Picture are stored without a download.
                    if (listFromOnline[x].Picture != null && listFromOnline[x].Picture != "")
                    {
                        await manager.DownloadRessourceTaskAsync(listFromOnline[x].Picture, eventView.id.ToString(), nameof(ExhibitorView), listFromOnline[x].id.ToString());
                    }
                }
                // Progress is reported after each item as x / Count, so 4 exhibitors give 0, 0.25,
                // 0.5 and 0.75; null entries still count toward it.
                progressReport?.Invoke((float)x / listFromOnline.Count);
            }

            await InsertOrReplace(eventView, listFromOnline);
        }
    }
}
