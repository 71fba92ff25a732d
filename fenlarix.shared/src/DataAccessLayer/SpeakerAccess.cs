/*
 * Serves an event's speakers (UserView) from SQLite, optionally refreshing them from the web
 * service first. A download fetches each speaker's picture one by one, stores all speakers, then
 * records their link to the event through SpeakerEventAccess. Reads load every stored speaker and
 * let SpeakerEventAccess filter and sort them for one or several events. No event key is set on
 * speaker rows here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using fenlarix.shared.Entities;
using fenlarix.shared.ServiceLayer;
using fenlarix.shared.DataLayer;

namespace fenlarix.shared.DataAccessLayer
{
    public class SpeakerAccess : Access
    {
        public async Task<List<UserView>> CallWebAPI(EventView eventView)
        {
            var userList = await GenericService.Get<List<UserView>>("speaker", eventView.id.ToString(), null, "id");
            var userListResult = userList ?? new List<UserView>();
            return userListResult;
        }

        /// <summary>
        /// A null eventView returns an empty list before any download, so goOnline has no effect
        /// then. An empty store also yields an empty list, never null.
        /// </summary>
        public async Task<List<UserView>> GetSpeakerListWithoutNull(RessourceManager manager, EventView eventView, bool goOnline = false, Action<float> progressReport = null)
        {
            if (eventView == null)
            {
                return new List<UserView>();
            }

            if (goOnline)
            {
                await DownloadSpeakersToDB(manager, eventView, _sqLiteImplementation, progressReport);
            }

            List<UserView> listFromOffline = await _sqLiteImplementation.GetAllData<UserView>();

            if (listFromOffline == null || listFromOffline.Count == 0)
            {
                return new List<UserView>();
            }

            var sa = await Create<SpeakerEventAccess>(_connectionToSQLite);
            var listFiltered = await sa.FilterAndSortSpeakersForEvent(eventView, listFromOffline);

            return listFiltered;
        }

        /// <summary>
        /// Read-only counterpart over several events; a null or empty event list returns an empty
        /// list without touching the store.
        /// </summary>
        public async Task<List<UserView>> GetSpeakerListWithoutNull(List<EventView> eventViews)
        {
            if (eventViews == null || eventViews.Count == 0)
            {
                return new List<UserView>();
            }

            List<UserView> listFromOffline = await _sqLiteImplementation.GetAllData<UserView>();

            if (listFromOffline == null || listFromOffline.Count == 0)
            {
                return new List<UserView>();
            }

            var sa = await Create<SpeakerEventAccess>(_connectionToSQLite);
            var listFiltered = await sa.FilterAndSortSpeakersForEvents(eventViews, listFromOffline);

            return listFiltered;
        }

        public async Task<bool> DeleteSingleSpeaker(UserView userView)
        {
            await _sqLiteImplementation.DeleteSingleObject(userView);
            return true;
        }

        public async Task<bool> DeleteSpeakerList(List<UserView> userViews)
        {
            await _sqLiteImplementation.DeleteListOfData(userViews);
            return true;
        }

        /// <summary>
        /// Saves the speakers as given; unlike DownloadSpeakersToDB, it writes no event relations.
        /// </summary>
        public async Task InsertOrReplace(EventView eventView, List<UserView> userViews)
        {
            if (userViews != null && userViews.Any())
            {
                await _sqLiteImplementation.InsertOrReplaceAllWithChildren(userViews);
            }
        }

        /// <summary>
        /// sqlAccess is the store the speakers are written to; the caller passes the same
        /// _sqLiteImplementation the read uses. A download exception leaves before any row or
        /// relation is stored.
        /// </summary>
        private async Task DownloadSpeakersToDB(RessourceManager manager, EventView eventView, SQLiteAsyncImplementation sqlAccess, Action<float> progressReport)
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
                    if (listFromOnline[x].Picture != null && listFromOnline[x].Picture != "")
                    {
                        await manager.DownloadRessourceTaskAsync(listFromOnline[x].Picture, eventView.id.ToString(), nameof(UserView), listFromOnline[x].id.ToString());
                    }
                }
                // Reported after each item as x / Count: 5 speakers give 0, 0.2, 0.4, 0.6 and 0.8.
                progressReport?.Invoke((float)x / listFromOnline.Count);
            }

            await sqlAccess.InsertOrReplaceAllWithChildren(listFromOnline);
            var sa = await Create<SpeakerEventAccess>(_connectionToSQLite);
            // Relations are written only after the speaker rows are saved.
            await sa.InsertOrReplaceRelations(eventView, listFromOnline);
        }
    }
}
