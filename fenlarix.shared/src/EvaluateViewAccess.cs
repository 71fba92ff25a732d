/*
 * Keeps an event's evaluations in the local SQLite store and fills that store from the
 * "Evaluation" web service, keyed by the event id. GetEvaluateList downloads only when no stored
 * row matches the event. GetEvaluateListWithoutNull can download first on request. Both write
 * downloaded rows with InsertOrReplaceAllWithChildren before reading the table again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using fenlarix.shared.Entities;
using fenlarix.shared.DataAccessLayer;
using fenlarix.shared.ServiceLayer;
using System.Runtime.CompilerServices;

namespace fenlarix.shared
{
    public class EvaluateViewAccess : Access
    {
        public async Task<List<EvaluateView>> CallWebAPI(EventView eventView)
        {
            // A null response from GenericService.Get becomes an empty list, so callers of this
            // method never receive null.
            List<EvaluateView> evaluateViews = await GenericService.Get<List<EvaluateView>>("Evaluation", eventView.id.ToString(), id: "id") ?? new List<EvaluateView>();
            return evaluateViews;
        }

        public async Task<List<EvaluateView>> GetEvaluateList(EventView eventView)
        {
            var evaluateViews = (await _sqLiteImplementation.GetAllData<EvaluateView>()).Where(x => x.EventID == eventView.id);

            // The web service is called only when no stored row carries this event's EventID, so
            // data that is already cached is not fetched again.
            if (evaluateViews != null && Enumerable.Count(evaluateViews) <= 0)
            {
                var callResult = await CallWebAPI(eventView);
                await _sqLiteImplementation.InsertOrReplaceAllWithChildren(callResult);
            }

            // Reads all stored EvaluateView rows, including any just inserted; no EventID filter
            // is applied at this point.
            return await _sqLiteImplementation.GetAllData<EvaluateView>();
        }

        public async Task<List<EvaluateView>> GetEvaluateListWithoutNull(EventView eventView, bool goOnline = false)
        {
            // With goOnline set, downloaded rows are written before the local read, so the filter
            // below already includes them.
            if (goOnline)
            {
                await DownloadEvaluateToDB(eventView);
            }

            var list = await _sqLiteImplementation.GetAllData<EvaluateView>();
            if (list == null || list.Count == 0)
            {
                return new List<EvaluateView>();
            }
            // Keeps only this event's rows; for example, with stored rows for events 3 and 5 and
            // eventView.id equal to 5, only the event-5 rows are returned.
            return list.FindAll(obj => obj.EventID == eventView.id);
        }

        public async Task<bool> DeleteSingleEvaluate(EvaluateView evaluateView)
        {
            await _sqLiteImplementation.DeleteSingleObject(evaluateView);

            return true;
        }

        public async Task<bool> DeleteEvaluateList(List<EvaluateView> evaluateViews)
        {
            await _sqLiteImplementation.DeleteListOfData(evaluateViews);

            return true;
        }

        public async Task InsertOrReplace(EventView eventView, List<EvaluateView> evaluateViews)
        {
            // A null or empty list is skipped, so the store is not called for it.
            if (evaluateViews != null && Enumerable.Any(evaluateViews))
            {
                await _sqLiteImplementation.InsertOrReplaceAllWithChildren(evaluateViews);
            }
        }

        private async Task DownloadEvaluateToDB(EventView eventView)
        {
            var list = await CallWebAPI(eventView);
            // An empty download returns early and leaves the stored rows unchanged.
            if (list == null || !list.Any())
            {
                return;
            }
            await _sqLiteImplementation.InsertOrReplaceAllWithChildren(list);
        }
    }
}
