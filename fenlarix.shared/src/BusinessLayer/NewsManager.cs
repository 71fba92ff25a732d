/*
 * Syncs an event's news with the web API and the local database, with each method creating a fresh
 * NewsAccess over the shared connection. Syncing runs in two phases. ApplyUpdates deletes and
 * stores news data and marks an update finished unless its picture still needs downloading,
 * recording that in ImageUpdatePending. ApplyImageUpdates then downloads pictures through the
 * RessourceManager and sets UpdateIsFinished from each download result. The second phase looks
 * news up in the local list, so it relies on the first having stored it.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using fenlarix.shared.DataAccessLayer;
using fenlarix.shared.Entities;
using SQLite.Net.Async;
using System.Linq;
using System;


namespace fenlarix.shared.BusinessLayer

{
    public class NewsManager
    {
        readonly SQLiteAsyncConnection _connectionToSql;

        public NewsManager(SQLiteAsyncConnection conn)
        {
            _connectionToSql = conn;
        }

        public async Task<List<NewsView>> GetNewsList(EventView eventView)
        {
            NewsAccess newsAccess = await Access.Create<NewsAccess>(_connectionToSql);
            return await newsAccess.GetNewsList(eventView);
        }

        public async Task<List<NewsView>> GetNewsListForInitialDownload(RessourceManager manager, EventView eventView, Action<float> progressReport)
        {
            NewsAccess newsAccess = await Access.Create<NewsAccess>(_connectionToSql);
            return await newsAccess.GetNewsListOnline(manager, eventView, progressReport);
        }

        /// <summary>
        /// Applies the list of updates to the data base.
        /// </summary>
        /// <param name="updates">Updates.</param>
        public async Task ApplyUpdates(EventView eventView, List<Update> updates)
        {
            if (updates.Count == 0)
            {
                return;
            }
            NewsAccess newsAccess = await Access.Create<NewsAccess>(_connectionToSql);
            List<Update> updateOrCreateCRUD = updates.FindAll(update => ((update.CRUD == CRUD.create) || (update.CRUD == CRUD.update)));
            List<Update> deleteCRUD = updates.FindAll(update => update.CRUD == CRUD.delete);

            if (deleteCRUD.Count > 0)
            {
                List<NewsView> newsList = (await newsAccess.GetNewsList(eventView));
                // Only news stored locally for this event whose id matches a delete record is
                // removed. Delete records with no match are still marked finished.
                List<NewsView> newsToBeDeleted = newsList.FindAll(x => deleteCRUD.Any(y => y.EnitiyId == x.id.ToString()));
                await newsAccess.DeleteNewsList(newsToBeDeleted);
                foreach (Update update in updates)
                {
                    if (deleteCRUD.Contains<Update>(update))
                        update.UpdateIsFinished = true;
                }
            }

            if (updateOrCreateCRUD.Count > 0)
            {
                List<NewsView> newNewsList = await newsAccess.CallWebAPI(eventView); // 'new' information from web-api
                // Items the web API returns without a matching create or update record are dropped
                // here and are not stored.
                List<NewsView> finalList = newNewsList.FindAll(x => updateOrCreateCRUD.Any(y => x.id.ToString() == y.EnitiyId)); // 'new' information from web-api with CRUD=create|update
                // This is read before the insert so each updated item's stored Picture can be
                // compared with the new one.
                List<NewsView> currentNewsList = await newsAccess.GetNewsList(eventView); // 'old' information from establish data

                foreach (Update update in updates)
                {
                    // Records already waiting for an image are skipped, so both of their flags
                    // stay as they were.
                    if (updateOrCreateCRUD.Contains<Update>(update) && !update.ImageUpdatePending)
                    {
                        NewsView newNewsView = newNewsList.Find(x => x.id.ToString() == update.EnitiyId);
                        if (update.CRUD == CRUD.create)
                        {
                            // For a create, a download is pending only if the web response holds
                            // the item and its Picture is non-empty.
                            update.ImageUpdatePending = (newNewsView != null) && (!String.IsNullOrEmpty(newNewsView.Picture));
                        }
                        else
                        {
                            NewsView oldNewsView = currentNewsList.Find(x => x.id.ToString() == update.EnitiyId);
                            update.ImageUpdatePending = false;
                            // For an update, a download is pending when the new Picture is
                            // non-empty and differs from the stored one. For example, stored a.png
                            // and new b.png gives true, while the same name or an empty new value
                            // gives false. An item missing from the web response gives false.
                            if ((newNewsView != null) && (oldNewsView != null))
                            {
                                update.ImageUpdatePending = (!String.IsNullOrEmpty(newNewsView.Picture) && (newNewsView.Picture != oldNewsView.Picture));
                            }
                            else if ((newNewsView != null) && (oldNewsView == null))
                            {
                                update.ImageUpdatePending = (!String.IsNullOrEmpty(newNewsView.Picture));
                            }
                        }
                        // A record counts as finished here exactly when no image download remains.
                        update.UpdateIsFinished = !update.ImageUpdatePending;
                    }
                }

                await newsAccess.InsertOrReplace(eventView, finalList);
            }
        }

        /// <summary>
        /// Applies image updates.
        /// </summary>
        /// <remarks>
        /// The propery <paramref name="updates"/> will be updated with the result (UpdateIsFinished) of each image download.
        /// </remarks>
        /// <param name="eventView">Event.</param>
        /// <param name="updates">Updates.</param>
        /// <param name="manager">Download manager.</param>
        public async Task ApplyImageUpdates(EventView eventView, List<Update> updates, RessourceManager manager, Action onNextDownloadStarts)
        {
            if (updates.Count == 0)
            {
                return;
            }

            // News is looked up in the local store, and if that yields null every update keeps its
            // flags.
            List<NewsView> newsList = await (await Access.Create<NewsAccess>(_connectionToSql)).GetNewsList(eventView);
            if (newsList == null)
            {
                return;
            }
            foreach (var update in updates)
            {
                // The callback fires once per update before anything else, including updates that
                // end without a download.
                onNextDownloadStarts();
                NewsView news = newsList.Find(x => x.id.ToString() == update.EnitiyId);
                if (news != null)      // image must be removed
                {
                    // Existing files for the entity are cleared first, so a news item whose
                    // Picture became empty ends with no stored image.
                    manager.DeleteRessourcesForEntity(eventView.id.ToString(), "NewsView", news.id.ToString());
                }

                if ((news == null) || (news.Picture == null) || (news.Picture == ""))
                {
                    update.UpdateIsFinished = true;
                }
                else
                {
                    // A false download result leaves the update unfinished, so it is not treated
                    // as done.
                    update.UpdateIsFinished = await manager.DownloadRessourceTaskAsync(news.Picture, update.EventId, "NewsView", update.EnitiyId);
                }
            }
        }

        public async Task RemoveNews(NewsView news)
        {
            NewsAccess newsAccess = await Access.Create<NewsAccess>(_connectionToSql);
            await newsAccess.DeleteSingleNews(news);
        }

        /// <summary>
        /// Removes, in one call, all news the local store returns for this event.
        /// </summary>
        public async Task DeleteNewsList(EventView eventView)
        {
            NewsAccess newsAccess = await Access.Create<NewsAccess>(_connectionToSql);
            List<NewsView> list = await newsAccess.GetNewsList(eventView);
            await newsAccess.DeleteNewsList(list);
        }
    }
}
