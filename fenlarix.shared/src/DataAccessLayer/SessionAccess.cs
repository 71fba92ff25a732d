/*
 * Keeps an event's sessions in SQLite in step with the web service and can post a single session
 * back to it. GetSessionListWithoutNull optionally downloads first, then filters all stored
 * sessions by FK_Event in memory. The download path stores sessions exactly as received, so the
 * filter relies on the FK_Event values the service supplies.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using fenlarix.shared.Entities;
using fenlarix.shared.ServiceLayer;
using System.Net.Http;
using System.Linq;

namespace fenlarix.shared.DataAccessLayer
{
    public class SessionAccess : Access
    {
        public async  Task<List<SessionView>> CallWebAPI(EventView eventView)
        {
            var sessionList = await GenericService.Get<List<SessionView>>("Session", eventView.id.ToString(), null, "id");
            return sessionList ?? new List<SessionView>();
        }


        /// <summary>
        /// Does nothing when either argument is null; otherwise posts the session to the service
        /// under the event id. The local store is not changed here; Update does that.
        /// </summary>
        public async Task SyncToWebAPI(SessionView session, EventView eventView)
        {
            if(session == null)
            {
                return;
            }

            if (eventView == null)
            {
                return;
            }

            var answerToPost = await GenericService.Post("Session", session, "input", eventView.id.ToString(), null, "id");
            var isSuccess = !string.IsNullOrEmpty(answerToPost);
        }



        /// <summary>
        /// Returns an empty list, never null, when the store is empty or nothing matches the event.
        /// </summary>
        public async Task<List<SessionView>> GetSessionListWithoutNull(EventView eventView, bool goOnline = false)
        {
            if (goOnline)
            {
                await DownloadSessionsToDB(eventView);
            }

            List<SessionView> listFromOffline = await _sqLiteImplementation.GetAllData<SessionView>();

            if (listFromOffline == null || listFromOffline.Count == 0)
            {
                return new List<SessionView>();
            }

            return listFromOffline.FindAll(obj => obj.FK_Event == eventView.id);

        }

        public async Task<bool> DeleteSingleSession(SessionView sessionView)
        {
            await _sqLiteImplementation.DeleteSingleObject(sessionView);
            return true;
        }

        public async Task<bool> DeleteSessionList(List<SessionView> sessionViews)
        {
            await _sqLiteImplementation.DeleteListOfData(sessionViews);
            return true;
        }

        public async Task InsertOrReplace(EventView eventView, List<SessionView> sessionViews)
        {
            if (sessionViews != null && sessionViews.Any())
            {
                await _sqLiteImplementation.InsertOrReplaceAllWithChildren(sessionViews);
            }
        }

        /// <summary>
        /// Writes only to the local store; nothing is sent to the service.
        /// </summary>
        internal async Task Update(SessionView session)
        {
            await _sqLiteImplementation.InsertOrReplaceWithChildren(session);
        }



        private async Task DownloadSessionsToDB(EventView eventView)
        {
            var listFromOnline = await CallWebAPI(eventView);
            // A null or empty answer leaves the stored sessions as they were.
            if (listFromOnline == null || !listFromOnline.Any())
            {
                return;
            }

            await _sqLiteImplementation.InsertOrReplaceAllWithChildren(listFromOnline);
        }
    }
}
