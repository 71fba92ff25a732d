/*
 * Caches news items per event. GetNewsListOnline downloads the event's news from the web service,
 * fetches each item's picture through the RessourceManager while reporting progress, stamps each
 * item with the event id, stores them, and then reads back from the local store. GetNewsList
 * filters all stored news by that event id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using fenlarix.shared.Entities;
using fenlarix.shared.ServiceLayer;

namespace fenlarix.shared.DataAccessLayer
{
    public class NewsAccess : Access
    {
        public async Task<List<NewsView>> CallWebAPI(EventView eventView)
        {
            List<NewsView> newsViews = await GenericService.Get<List<NewsView>>("News", eventView.id.ToString(), null, "id");
            // The online list is sorted by Time, and a null reply becomes an empty list, so
            // callers get a list rather than null.
            return newsViews?.OrderBy(o => o.Time).ToList() ?? new List<NewsView>();
        }

        private async Task<NewsView> CallWebApiForSingleData(string eventGuid, string entityId)
        {
            NewsView newsView = await GenericService.Get<NewsView>("News", eventGuid, entityId, "id");
            return newsView;
        }

        public async Task<List<NewsView>> GetNewsList(EventView eventView)
        {
            List<NewsView> dataList = await _sqLiteImplementation.GetAllData<NewsView>();
            // News of every event is loaded, then FindAll keeps only items whose FK_Event equals
            // this event's id.
            if (dataList == null || dataList.Count == 0)
                return new List<NewsView>();
            else
                return dataList.FindAll(obj => obj.FK_Event == eventView.id);
        }

        public async Task<List<NewsView>> GetNewsListOnline(RessourceManager manager, EventView eventView, Action<float> progressReport)
        {
            await DownloadNewsToDB(manager, eventView, progressReport);
            return await GetNewsList(eventView);
        }


        public async Task<bool> DeleteSingleNews(NewsView entity)
        {
            // false only for null input; true is returned once the delete call has been awaited.
            if (entity == null)
                return false;
            await _sqLiteImplementation.DeleteSingleObject(entity);
            return true;
        }

        public async Task<bool> DeleteNewsList(List<NewsView> entities)
        {
            if (entities == null || entities.Count == 0)
                return false;
            await _sqLiteImplementation.DeleteListOfData(entities);
            return true;
        }

        public async Task InsertOrReplace(EventView eventView, List<NewsView> entities)
        {
            if (entities != null && entities.Any())
            {
                foreach (NewsView tempNews in entities)
                {
                    // Items from the service are tied to the event here, which is what GetNewsList
                    // later filters on.
                    tempNews.FK_Event = eventView.id;
                }
                await _sqLiteImplementation.InsertOrReplaceAllWithChildren(entities);
            }
        }

        #region helper

        private async Task DownloadNewsToDB(RessourceManager manager, EventView eventView, Action<float> progressReport)
        {
            List<NewsView> listFromOnline = await CallWebAPI(eventView);
            if (listFromOnline != null && listFromOnline.Any())
            {
                for (int i = 0; i < listFromOnline.Count; i++)
                {
                    // Items with no picture skip the download but are still stored.
                    if (listFromOnline[i] != null && listFromOnline[i].Picture != null && listFromOnline[i].Picture != "")
                    {
                        await manager.DownloadRessourceTaskAsync(listFromOnline[i].Picture, eventView.id.ToString(), "NewsView", listFromOnline[i].id.ToString());
                    }
                    // Progress is i/count, reported after item i, so with 4 items it reports 0,
                    // 0.25, 0.5, 0.75 and never reaches 1.
                    progressReport?.Invoke((float)i / listFromOnline.Count);
                }

                await InsertOrReplace(eventView, listFromOnline);
            }
        }

        #endregion
    }
}
