/*
 * Fetches an event's single information record from the web service, stores it locally tagged with
 * the event id, and reads it back from SQLite by FK_Event.
 */
using System;
using System.Threading.Tasks;
using fenlarix.shared.DataLayer;
using fenlarix.shared.Entities;
using fenlarix.shared.ServiceLayer;
using System.Linq;

namespace fenlarix.shared.DataAccessLayer
{
    public class InformationAccess : Access
    {
        public async Task<InformationView> CallWebAPI(EventView eventView)
        {
            return await GenericService.Get<InformationView>("information", eventView.id.ToString(), null, "id");
        }

        /// <summary>
        /// A null service response leaves the stored record untouched. Either way the return value
        /// comes from the local store: the first stored record whose FK_Event matches, or null if
        /// there is none.
        /// </summary>
        public async Task<InformationView> GetSingleInformation(EventView eventView, bool goOnline = false)
        {
            if (goOnline)
            {
                var singleInformation = await CallWebAPI(eventView);
                if (singleInformation != null)
                {
                    singleInformation.FK_Event = eventView.id;
                    await _sqLiteImplementation.InsertOrReplaceSingleInstance(singleInformation);                    
                }
            }

            var listFromOffline = await _sqLiteImplementation.GetAllData<InformationView>();
            var single = listFromOffline.FirstOrDefault(x => x.FK_Event == eventView.id);
            return single;
        }

        public async Task<bool> DeleteSingleInformation(InformationView informationView)
        {
            await _sqLiteImplementation.DeleteSingleObject(informationView);
            return true;
        }

        /// <summary>
        /// A null record is ignored; otherwise FK_Event is set to the event id so
        /// GetSingleInformation can find it.
        /// </summary>
        public async Task InsertOrReplace(EventView eventView, InformationView informationView)
        {
            if (informationView != null)
            {
                informationView.FK_Event = eventView.id;
                await _sqLiteImplementation.InsertOrReplaceSingleInstance(informationView);
            }
        }
    }
}
