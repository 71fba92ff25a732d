/*
 * Loads the interactive item for an event and a secret key, caching it in the local SQLite store.
 * The store is searched for an item whose EventObj id and SecretKey both match, and the service is
 * asked only when none is found. The store is then read again, so the caller always receives the
 * stored copy. Answers go to the service by post.
 */
using fenlarix.shared.Entities;
using fenlarix.shared.ServiceLayer;
using SQLite.Net;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace fenlarix.shared.DataAccessLayer
{
    public class InteractiveAccess : Access
    {
        async Task<InteractiveItemView> CallWebAPI(string eventGuid, string secretKey)
        {
            InteractiveItemView result = await GenericService.Get<InteractiveItemView>("interactive", eventGuid, secretKey, "secretKey");

            return result;
        }

        public async Task<InteractiveItemView> GetInteractiveItemList(EventView Event, string secretKey)
        {
            //Recuperer les données 
            var listFromOffline = await _sqLiteImplementation.GetAllData<InteractiveItemView>();
            // A null store result gives null without trying the service.
            if (listFromOffline == null)
                return null;

            // Both the event id and the key must match. An item stored for the same event under
            // another key does not count.
            var localResult = listFromOffline.ToList().Where(x => x.EventObj.id == Event.id && x.SecretKey == secretKey);
            if (!localResult.Any())
            {
                //Sauvegarde en local seulement si on a récupérer des données online 
                var listFromOnline = await CallWebAPI(Event.id.ToString(), secretKey);
                if (listFromOnline == null)
                    return null;
                // EventObj is attached so the saved item passes the event filter when the store is
                // read again.
                listFromOnline.EventObj = Event;

                // The item is inserted, not insert-or-replace, since this branch runs only when no
                // matching item is stored.
                await _sqLiteImplementation.InsertWithChildren(listFromOnline);
            }

            listFromOffline = await _sqLiteImplementation.GetAllData<InteractiveItemView>();
            if (listFromOffline == null)
                return null;

            // Returns the first match, or null if the fetch saved nothing matching.
            var result = listFromOffline.FirstOrDefault(x => x.EventObj.id == Event.id && x.SecretKey == secretKey);
            return result;
        }

        public async Task<bool> DeleteSingleInteractive(InteractiveItemView interactiveItemView)
        {
            await _sqLiteImplementation.DeleteSingleObject(interactiveItemView);
            return true;
        }

        public async Task<bool> PostInteractiveAnswers(InteractiveAnswerView interactiveAnswerView)
        {
            string success = await GenericService.Post("Interactive", interactiveAnswerView, "input");
            // Only the exact reply "OK" counts as success. Any other string, null included, gives
            // false.
            if (success == "OK")
                return true;

            return false;
        }


    }
}
