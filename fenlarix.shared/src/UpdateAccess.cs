using System;
using System.Threading.Tasks;
using RestSharp.Portable;
using fenlarix.shared.ServiceLayer;
using System.Collections.Generic;
using fenlarix.shared.DataAccessLayer;
using fenlarix.shared.Entities;
using System.Linq;
using SQLite.Net.Async;

namespace fenlarix.shared
{
    
    public class UpdateAccess : Access
    {
        /// <summary>
        /// Get updates for one event from the backend, asynchronous
        /// </summary>
        /// <param name="eventGuid">Event GUID</param>
        /// <returns>A list of updates</returns>
        private async Task<List<Update>> CallWebAPI(string eventGuid, string DateString)
        {
            // A null response becomes an empty list, so callers never need to check for null.
            return await GenericService.Get<List<Update>>("Update", eventGuid, DateString, "date") ?? new List<Update>();
        }


        /// <summary>
        /// Get Updates from backend, by givin Event Information (asynchronous)
        /// </summary>
        /// <param name="eventGuid">Event information</param> 
        /// <returns>A list of Updates</returns>
        public async Task<List<Update>> GetUpdateListFromBackend(string eventGuid, string dateTime)
        {

            return await CallWebAPI(eventGuid, dateTime);

        }

        /// <summary>
        /// Fetches all updates of a perticular evet from the database.
        /// </summary>
        /// <param name="eventView">The event view to fetch the updates for</param>
        /// <returns></returns>
        public async Task<List<Update>> GetUpdatesFromDatabase(EventView eventView)
        {
            // Every stored update is loaded and then filtered in memory by comparing the event ID
            // as a string, so the cost grows with all updates across all events.
            return (await _sqLiteImplementation.GetAllData<Update>()).FindAll(update => update.EventId == eventView.id.ToString());
        }

        public async Task InsertOrReplaceUpdates(EventView eventView, List<Update> updates)
        {
            // Null or empty lists are skipped, so no database call is made for them.
            if (updates != null && updates.Count > 0)
            {
                await _sqLiteImplementation.InsertOrReplaceAllWithChildren(updates);
            }
        }

        public async Task DeleteUpdates(List<Update> updates)
        {
            await _sqLiteImplementation.DeleteListOfData(updates);
        }
    }
}
