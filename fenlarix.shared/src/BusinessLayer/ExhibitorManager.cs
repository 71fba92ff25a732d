/*
 * Reads and maintains the exhibitor records of one event through an ExhibitorAccess object, which
 * each method creates on the shared SQLite connection. Reading can link each exhibitor to its app
 * location before the list goes to a callback. ApplyUpdates handles a batch of Update entries in
 * two steps: it deletes matching local rows for delete entries, then refetches the event's
 * exhibitor list from the web and stores those named by create or update entries. It marks each
 * entry finished, or leaves it pending when a picture still has to be fetched. ApplyImageUpdates
 * downloads pictures for a list of entries, such as those left with ImageUpdatePending set.
 */
using fenlarix.shared.DataAccessLayer;
using fenlarix.shared.Entities;
using SQLite.Net;
using SQLite.Net.Async;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace fenlarix.shared.BusinessLayer
{
	public class ExhibitorManager
	{
		/// <summary>
		/// Only used to create a fresh access object inside each method; no other state is kept
		/// between calls.
		/// </summary>
		SQLiteAsyncConnection _connectionToSql;

		public ExhibitorManager(SQLiteAsyncConnection conn)
		{
			_connectionToSql = conn;
		}

		/// <summary>
		/// Loads exhibitors (without a resource manager) and app locations (with one), links them,
		/// then hands the list to the callback; the callback's bool result is ignored.
		/// </summary>
		public async Task GetExhibitorList(Func<List<ExhibitorView>, bool> dataReadyHeandler, RessourceManager manager, EventView eventView)
		{
            var exhibitorAccess	= await Access.Create<ExhibitorAccess>(_connectionToSql);
            var appLocationAccess = await Access.Create<AppLocationAccess>(_connectionToSql);

            var listOfExhibitors = await exhibitorAccess.GetExhibitorListWithoutNull(null, eventView);
            var listOfLocation = await appLocationAccess.GetAppLocationListWithoutNull(manager, eventView);

            foreach (var exhibitor in listOfExhibitors)
            {
                // An empty foreign key means no location, and locationObj is left as it was; a key
                // with no matching location sets locationObj to null.
                if (exhibitor.FK_Location != Guid.Empty)
                    exhibitor.locationObj = listOfLocation.FirstOrDefault(x => x.id == exhibitor.FK_Location);
            }

            dataReadyHeandler(listOfExhibitors);
        }

        /// <summary>
        /// Unlike GetExhibitorList, this passes the manager, goOnline and progress callback through
        /// and does not link locations.
        /// </summary>
        public async Task<List<ExhibitorView>> GetExhibitorListForInitialDownload(RessourceManager manager, EventView eventView, bool goOnline = false, Action<float> progressReport = null)
        {
            var exhibitorAccess = await Access.Create<ExhibitorAccess>(_connectionToSql);

            return await exhibitorAccess.GetExhibitorListWithoutNull(manager, eventView, goOnline, progressReport);
        }

        public async Task ApplyUpdates(EventView eventView, List<Update> updates)
        {
            if (updates.Count == 0) { return; }

            var exhibitorAccess = await Access.Create<ExhibitorAccess>(_connectionToSql);
            // Entries with any other CRUD value fall into neither list and are left unchanged.
            List<Update> updateOrCreateCRUD = updates.FindAll(update => update.CRUD == CRUD.create || update.CRUD == CRUD.update);
            List<Update> deleteCRUD = updates.FindAll(update => update.CRUD == CRUD.delete);

            if (deleteCRUD.Count > 0)
            {
                var theList = await exhibitorAccess.GetExhibitorListWithoutNull(null, eventView, false);
                // Matching compares EnitiyId with Guid.ToString(), which gives lowercase
                // hyphenated text, so an id stored in another format never matches.
                theList = theList.FindAll(exhibitorview => deleteCRUD.Any(upd => upd.EnitiyId == exhibitorview.id.ToString()));
                await exhibitorAccess.DeleteExhibitorList(theList);

                // Every delete entry is marked finished, even when no local exhibitor had its id.
                foreach (var item in updates)
                {
                    if (deleteCRUD.Contains(item))
                        item.UpdateIsFinished = true;
                }
            }

            if (updateOrCreateCRUD.Count > 0)
            {
                // The whole event list is fetched once and filtered, rather than requested per
                // entity.
                var listFromOnline = await exhibitorAccess.CallWebAPI(eventView);
                var listToInsert = listFromOnline.FindAll(exhibitorview => updateOrCreateCRUD.Any(upd => exhibitorview.id.ToString() == upd.EnitiyId));
                var listFromOffline = await exhibitorAccess.GetExhibitorListWithoutNull(null, eventView, false);

                foreach (var item in updates)
                {
                    // Entries already pending an image keep their flag; their exhibitor is still
                    // in listToInsert and is rewritten.
                    if (updateOrCreateCRUD.Contains(item) && !item.ImageUpdatePending)
                    {
                        var objOnline = listFromOnline.Find(x => x.id.ToString() == item.EnitiyId);
                        if (item.CRUD == CRUD.create)
                        {
                            // A create entry whose id is absent from the online list needs no
                            // picture download.
                            item.ImageUpdatePending = objOnline != null && !string.IsNullOrEmpty(objOnline.Picture);
                        }
                        else // update is more tricky
                        {
                            // The local list was read before InsertOrReplace below, so it still
                            // holds the old picture values to compare against.
                            var objLocal = listFromOffline.Find(x => x.id.ToString() == item.EnitiyId);
                            item.ImageUpdatePending = false;
                            if (objOnline != null && objLocal != null)
                            {
                                // Example: local "a.png", online "b.png" gives pending true; an
                                // empty online picture gives false even if a local one existed.
                                item.ImageUpdatePending = !string.IsNullOrEmpty(objOnline.Picture) && objOnline.Picture != objLocal.Picture;
                            }
                            else if (objOnline != null && objLocal == null)
                            {
                                // Not stored locally yet, so it is treated like a create.
                                item.ImageUpdatePending = !string.IsNullOrEmpty(objOnline.Picture);
                            }
                        }
                        // An entry is finished now only when no picture download remains for it.
                        item.UpdateIsFinished = !item.ImageUpdatePending;
                    }
                }

                await exhibitorAccess.InsertOrReplace(eventView, listToInsert);
            }
        }

        /// <summary>
        /// For each entry this signals the caller, removes the exhibitor's stored resources, then
        /// downloads its current picture; the entry counts as finished only if the download reports
        /// success.
        /// </summary>
        public async Task ApplyImageUpdates(EventView eventView, List<Update> updates, RessourceManager manager, Action onNextDownloadStarts)
        {
            if (updates.Count == 0)
                return;

            var exhibitorAccess = await Access.Create<ExhibitorAccess>(_connectionToSql);
            // Read after ApplyUpdates has stored new records, so Picture holds the new value.
            var entities = await exhibitorAccess.GetExhibitorListWithoutNull(null, eventView);

            if (entities == null)
                return;

            foreach (var update in updates)
            {
                // Called once per entry, including entries that need no download.
                onNextDownloadStarts();
                var exhibitor = entities.Find(x => x.id.ToString() == update.EnitiyId);
                if (exhibitor != null)
                {
                    // Old resources go first, so a failed download leaves the exhibitor with no
                    // stored picture and the entry unfinished.
                    manager.DeleteRessourcesForEntity(eventView.id.ToString(), "ExhibitorView", exhibitor.id.ToString());
                }
                // A missing exhibitor or an empty picture leaves nothing to download, so the entry
                // is done.
                if (exhibitor == null|| string.IsNullOrEmpty(exhibitor.Picture))
                {
                    update.UpdateIsFinished = true;
                }
                else
                {
                    update.UpdateIsFinished = await manager.DownloadRessourceTaskAsync(exhibitor.Picture, update.EventId, "ExhibitorView", update.EnitiyId);
                }
            }
        }

        [Obsolete("Was part of the old update process.")]
		public async Task UpdateExhibitor(Func< bool,bool> receiver, RessourceManager manager, EventView eventView, List<Update> updates)
		{
			var exhibitorAccess = await Access.Create<ExhibitorAccess> (_connectionToSql);
			// Guid.Parse throws on an id that is not a GUID, which aborts the whole call; create
			// entries are not selected here.
			var listofUpdateCrud = updates.FindAll (x => x.CRUD == CRUD.update && Guid.Parse (x.EnitiyId) != Guid.Empty);
			var listofUpdateCrudCreateddEvents = updates.FindAll (x => x.CRUD == CRUD.update && Guid.Parse (x.EnitiyId)== Guid.Empty);
			var listofDeleteCrud = updates.FindAll (x => x.CRUD == CRUD.delete);
			if(listofUpdateCrud.Any()||listofUpdateCrudCreateddEvents.Any()){
				var listFromOnline = await exhibitorAccess.CallWebAPI(eventView);
				var listFromOffline = await exhibitorAccess.GetExhibitorListWithoutNull (null, eventView);
				// Online exhibitors with no local row are inserted whether or not any entry names
				// them.
				var newOnlyList = listFromOnline.Where (x => listFromOffline.All (y => y.id != x.id)).ToList ();
				var updateOnlyList = listFromOnline.Where(x=> listofUpdateCrud.Any(y=>y.EnitiyId.Equals(x.id.ToString()))).ToList();
				// totalList is the same object as newOnlyList, so AddRange extends it; an
				// exhibitor both new and named by an update appears twice.
				var totalList = newOnlyList;
				totalList.AddRange (updateOnlyList);
				await exhibitorAccess.InsertOrReplace (eventView,totalList);
				foreach (var item in totalList) {
					if(!string.IsNullOrEmpty(item.Picture))
						await  manager.DownloadRessourceTaskAsync (item.Picture, eventView.id.ToString (), "ExhibitorView", item.id.ToString());
				}
			}
			if(listofDeleteCrud.Any()){
				var listFromOffline = await exhibitorAccess.GetExhibitorListWithoutNull (null, eventView);
				var listToDelete = listFromOffline.Where (x => listofDeleteCrud.Any (y => y.EnitiyId.Equals (x.id.ToString ()))).ToList ();
				await exhibitorAccess.DeleteExhibitorList(listToDelete);
			}
			// The callback's result is ignored, and it is not reached if an earlier step throws.
			receiver.Invoke (true);
		}

		/// <summary>
		/// Removes every stored exhibitor of the event.
		/// </summary>
		public async Task DeleteExhibitorList(EventView eventView){
			var exhibitorAccess = await Access.Create<ExhibitorAccess> (_connectionToSql);
			var listFromOffline = await exhibitorAccess.GetExhibitorListWithoutNull (null, eventView);
			await exhibitorAccess.DeleteExhibitorList(listFromOffline);
		}

	}
}
