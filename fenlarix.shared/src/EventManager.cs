/*
 * Keeps event records in a SQLite database in step with a web API and with the event images a
 * RessourceManager stores on disk. Each public method builds an EventAccess through Access.Create
 * on the shared connection and hands reads, inserts and deletes to it. ApplyUpdates writes
 * created, changed or removed events and flags the updates whose images still have to be fetched,
 * while ApplyImageUpdates deletes and downloads the background image and customer logo for the
 * updates it is given. Removing an event's content goes through one manager per related entity
 * type before the event row is either deleted or marked as not downloaded.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Newtonsoft.Json;
using System.Linq;
using SQLite.Net.Async;
using fenlarix.shared.Entities;
using fenlarix.shared.DataAccessLayer;
using fenlarix.shared.BusinessLayer;

namespace fenlarix.shared
{
	public class EventManager
	{		
        /// <summary>
        /// Passed to every access object and helper manager created here, so all reads and writes
        /// of one EventManager go to the same database.
        /// </summary>
        private readonly SQLiteAsyncConnection _connectionToSQLite;
        /// <summary>
        /// Static, so each constructor call replaces the instance seen by every EventManager and
        /// any other code reading this field.
        /// </summary>
        public static AppUserManager _appUserManager;

        public EventManager(SQLiteAsyncConnection conn)
        {
            this._connectionToSQLite = conn;
            _appUserManager = new AppUserManager(conn);
        }

        /// <summary>
        /// Gets a list of all Events. All events will downloaded from online WebAPi if param goOnline is true.
        /// </summary>
        /// <returns>List of events.</returns>
        /// <param name="goOnline">Get events from online WebApi.</param>
        public async Task<List<EventView>> GetEventList(RessourceManager manager, bool goOnline = false)
        {
            List<EventView> liste = null;

            // A new access object is created on each call. goOnline chooses between the
            // online-updated list and the list read only from the local database.
            EventAccess eventAccess = await Access.Create<EventAccess>(this._connectionToSQLite);
            if (goOnline)
            {
                liste = await eventAccess.GetUpdatedEventList(manager);
            }
            else
            {
                liste = await eventAccess.GetLocalEventList(manager);
            }
            return liste;
        }

        public async Task<EventView> GetEvent(string eventGuid, RessourceManager manager, bool goOnline = false)
        {
            List<EventView> liste;
            if (goOnline)
            {
                liste = await GetUpdatedEventList(manager);
            }
            else
            {
                liste = await GetAllEvents(manager);
            }
            // Guid.Parse runs inside the predicate, so a malformed or null eventGuid throws only
            // when the list has at least one element; with an empty list the method returns null
            // without parsing.
            return liste.FirstOrDefault(x => x.id == Guid.Parse(eventGuid));
        }

        /// <summary>
        /// Deletes the single event from sqlite database and all other with foreign key to this event. Deletes the ressources from that event.
        /// </summary>
        /// <returns><c>true</c>, if single event was deleted, <c>false</c> otherwise.</returns>
        /// <param name="eventView">Event view.</param>
        public async Task<bool> DeleteSingleEvent(RessourceManager manager, EventView eventView, bool deleteEventAlso = false)
        {
            var locationManager = new AppLocationManager(this._connectionToSQLite);
            var infoManager = new InformationManager(this._connectionToSQLite);
            var participantManager = new ParticipantManager(this._connectionToSQLite);
            var sponsorManager = new SponsorManager(this._connectionToSQLite);
            var evaluateManager = new EvaluateManager(this._connectionToSQLite);
            var exhibitorManager = new ExhibitorManager(this._connectionToSQLite);
            var floorPlanManager = new LocationManager(this._connectionToSQLite);
            var speakerManager = new SpeakerManager(this._connectionToSQLite);
            var trackManager = new TrackManager(this._connectionToSQLite);
            var documentManager = new DocumentManager(this._connectionToSQLite);
            var sessionManager = new SessionManager(this._connectionToSQLite);
            var updateManager = new UpdateManager(this._connectionToSQLite);
            var newsManager = new NewsManager(this._connectionToSQLite);

            // Related rows of every entity type are removed before the event row itself; the order
            // of these awaited calls is sequential, and an exception in any of them stops the
            // method before the folder or event row is touched.
            await locationManager.DeleteAppLocationList(eventView);
            await infoManager.DeleteInformationList(eventView);
            await participantManager.DeleteParticipantsForEvent(eventView);
            await sponsorManager.DeleteSponsorList(eventView);
            await evaluateManager.DeleteEvaluateList(eventView);
            await exhibitorManager.DeleteExhibitorList(eventView);
            await floorPlanManager.DeleteLocationList(eventView);
            await speakerManager.DeleteSpeakersForEvent(eventView);
            await trackManager.DeleteTrackList(eventView);
            await sessionManager.DeleteSessionList(eventView);
            await documentManager.DeleteDocumentList(eventView);
            await updateManager.DeleteUpdateList(eventView);
            await newsManager.DeleteNewsList(eventView);

            // After the event folder is removed, the background image and customer logo are
            // downloaded again into the same place, so these two files exist after the deletion;
            // any exception from either download is discarded.
            manager.DeleteEventFolder(eventView.id.ToString());
            try
            { 
                await manager.DownloadRessourceTaskAsync(eventView.APP_Background_Image, eventView.id.ToString(), "EventView", eventView.id.ToString());
                await manager.DownloadRessourceTaskAsync(eventView.APP_Customer_Image, eventView.id.ToString(), "EventViewCustomerLogo", eventView.id.ToString());
            }
            catch (Exception)
            { 
            
            }

            // With deleteEventAlso the event row is removed; otherwise the row stays and
            // FinishedDeleting resets its download flag and time.
            if (deleteEventAlso == true)
            {
                var eventAccess = await Access.Create<EventAccess>(this._connectionToSQLite);
                await eventAccess.DeleteSingleEvent(eventView);
            }
            else
            { 
                await FinishedDeleting(eventView);
            }

            // The result is true whenever no exception escapes; no step reports failure through
            // the return value.
            return true;
        }

        /// <summary>
        /// Updates the event.
        /// </summary>
        public async Task ApplyUpdates(EventView eventView, List<Update> updates)
        {
            // An empty list does nothing and does not even create the access object.
            if (updates.Count == 0)
            {
                return;
            }

            var eventAccess = await Access.Create<EventAccess>(_connectionToSQLite);

            // Updates whose CRUD value is neither create, update nor delete fall into neither list
            // and are left unchanged.
            var updateOrCreateCRUD = updates.FindAll(update => update.CRUD == CRUD.create || update.CRUD == CRUD.update);
            var deleteCRUD         = updates.FindAll(update => update.CRUD == CRUD.delete);

            if (deleteCRUD.Count > 0)
            {
                var localEventList    = await eventAccess.GetLocalEventList(null);
                // EnitiyId is compared with Guid.ToString(), which gives lowercase hyphenated
                // text, using ordinal string equality, so an id stored in another format matches
                // no event.
                var eventViewsToDelte = localEventList.FindAll(x => deleteCRUD.Any(y => y.EnitiyId == x.id.ToString()));
                await eventAccess.DeleteEventList(eventViewsToDelte);

                // Every delete update is marked finished, including ones for which no local event
                // was found.
                foreach (var update in updates)
                {
                    if (deleteCRUD.Contains(update))
                    {
                        update.UpdateIsFinished = true;
                    }
                }
            }

            if (updateOrCreateCRUD.Count > 0)
            {
                // The online list is narrowed to the event passed in, so create or update entries
                // naming any other id write nothing and are later judged with updatedEvent as
                // null.
                var onlineEventList   = await eventAccess.CallWebAPI();
                var onlineEventsOfThisEvent      = onlineEventList.FindAll(x => x.id == eventView.id);
                var updatedEventList  = onlineEventsOfThisEvent.FindAll(x => updateOrCreateCRUD.Any(y => x.id.ToString() == y.EnitiyId));
                // The local rows are read before InsertOrReplace, so the image comparisons further
                // down use the values stored before this update.
                var localEventList    = await eventAccess.GetLocalEventList(null);
                var localUpdatedEvent = localEventList.FindAll(x => x.id == eventView.id);

                // Copying IsDownloaded and LastDownloadTime from the local row keeps the download
                // state when the online record replaces it.
                foreach (var updatedEvent in updatedEventList)
                {
                    var localEvent = localUpdatedEvent.Find(x => x.id == updatedEvent.id);
					if (localEvent != null)
					{
						updatedEvent.IsDownloaded     = localEvent.IsDownloaded;
						updatedEvent.LastDownloadTime = localEvent.LastDownloadTime;
					}
				}
				await eventAccess.InsertOrReplace(eventView, updatedEventList);

                // Updates already waiting for images are skipped, keeping their pending flag and
                // unfinished state.
                foreach (var update in updates)
                {
					if (updateOrCreateCRUD.Contains(update) && !update.ImageUpdatePending)
                    {
						var updatedEvent = onlineEventsOfThisEvent.Find(x => x.id.ToString() == update.EnitiyId);
						// A create needs images when the online event exists and has a non-empty
						// background or logo URL; example: background "" and logo "x" gives
						// pending true.
						if (update.CRUD == CRUD.create)
						{
							update.ImageUpdatePending = updatedEvent != null && (!string.IsNullOrEmpty(updatedEvent.APP_Background_Image) || !string.IsNullOrEmpty(updatedEvent.APP_Customer_Image));
						}
						else
						{
							// An update needs images only when the online event has some non-empty
							// URL and one of the two URLs differs from the stored row; example:
							// both rows with background "a" and logo "" give pending false, so the
							// update is finished at once.
							var localEvent = localUpdatedEvent.Find(x => x.id.ToString() == update.EnitiyId);
							update.ImageUpdatePending = false;
							if (updatedEvent != null && localEvent != null)
							{
								update.ImageUpdatePending = (!string.IsNullOrEmpty(updatedEvent.APP_Background_Image) || !string.IsNullOrEmpty(updatedEvent.APP_Customer_Image)) && (updatedEvent.APP_Background_Image != localEvent.APP_Background_Image || updatedEvent.APP_Customer_Image != localEvent.APP_Customer_Image);
							}
							else if (updatedEvent != null && localEvent == null)
							{
								update.ImageUpdatePending = (!string.IsNullOrEmpty(updatedEvent.APP_Background_Image) || !string.IsNullOrEmpty(updatedEvent.APP_Customer_Image));
							}
						}
						// An update is finished exactly when no image download remains for it.
						update.UpdateIsFinished = !update.ImageUpdatePending;
					}
                }
            }
        }

		public async Task ApplyImageUpdates(EventView eventView, List<Update> updates, RessourceManager manager, Action onNextDownloadStarts)
		{
			if (updates.Count == 0)
			{
				return;
			}

			// Only the local row of this event is used as the source of image URLs.
			var localEventList    = await (await Access.Create<EventAccess>(_connectionToSQLite)).GetLocalEventList(null);
			var entities = localEventList.FindAll(x => x.id == eventView.id);
			if (entities == null)
			{
				return;
			}

			foreach (var update in updates)
			{
				// The callback runs once per update before it is handled, including updates that
				// turn out to have no matching row.
				onNextDownloadStarts();
				var entity = entities.Find(x => x.id.ToString() == update.EnitiyId);
				// An update naming any id other than this event's is marked finished without
				// downloading.
				if (entity == null)
				{
					update.UpdateIsFinished = true;
					continue;
				}
				// Stored resources of both kinds are removed before downloading, so a failed
				// download leaves that image missing.
				manager.DeleteRessourcesForEntity(entity.id.ToString(), "EventView", entity.id.ToString());
				manager.DeleteRessourcesForEntity(entity.id.ToString(), "EventViewCustomerLogo", entity.id.ToString());
				bool downloadedBackgroundImage = await manager.DownloadRessourceTaskAsync(entity.APP_Background_Image, entity.id.ToString(), "EventView", entity.id.ToString());
				bool downloadedCustomerLogo = await manager.DownloadRessourceTaskAsync(entity.APP_Customer_Image, entity.id.ToString(), "EventViewCustomerLogo", entity.id.ToString());
				// Finished only when both downloads report success; an exception from a download
				// is not caught and stops the loop for the remaining updates.
				update.UpdateIsFinished = downloadedBackgroundImage && downloadedCustomerLogo;
			}
		}

		/// <summary>
		/// Update the event.
		/// </summary>
		[Obsolete("Was part of the old update process.")]
        public async Task UpdateEvent(Func<bool, bool> receiver, RessourceManager manager, EventView eventView, List<Update> updates)
        {
			var eventAccess = await Access.Create<EventAccess>(_connectionToSQLite);
			// Both lists take only CRUD.update entries and split them by whether EnitiyId parses
			// to Guid.Empty; thanks to short-circuiting, Guid.Parse runs only for update entries
			// and throws on a malformed id.
			var listofUpdateCrud = updates.FindAll(x => x.CRUD == CRUD.update && Guid.Parse(x.EnitiyId) != Guid.Empty);
			var listofCreateCrud = updates.FindAll(x => x.CRUD == CRUD.update && Guid.Parse(x.EnitiyId) == Guid.Empty);
			var listofDeleteCrud = updates.FindAll(x => x.CRUD == CRUD.delete);
			
			if(listofUpdateCrud.Any() || listofCreateCrud.Any())
			{
				var listFromOnline = await eventAccess.CallWebAPI();
				listFromOnline = listFromOnline.Where(x => x.id == eventView.id).ToList();
				var listFromOffline = await eventAccess.GetLocalEventList(manager);
				listFromOffline = listFromOffline.Where(x => x.id == eventView.id).ToList();
				
				for (int i = 0; i < listFromOnline.Count; i++)
				{
					var offlinevalue = listFromOffline.FirstOrDefault(arg => arg.id == listFromOnline[i].id);
					if (offlinevalue != null)
					{
						listFromOnline[i].IsDownloaded = offlinevalue.IsDownloaded;
						listFromOnline[i].LastDownloadTime = offlinevalue.LastDownloadTime;
					}
				}
				
				// New elements are online events with no local row; changed ones are those named
				// by an update entry.
				var listOfnewElements = listFromOnline.Where(x => listFromOffline.All(y => y.id != x.id)).ToList();
				var listofchangedElements = listFromOnline.Where(x => listofUpdateCrud.Any(y => y.EnitiyId.Equals(x.id.ToString()))).ToList();
				// totalList is the same list object as listOfnewElements, so AddRange extends it;
				// an event that is both new and named by an update appears twice.
				var totalList = listOfnewElements;
				totalList.AddRange(listofchangedElements);
				await eventAccess.InsertOrReplace(eventView, totalList);
				
				// Images are fetched only for events with AccessAllowed, and an exception for one
				// event is discarded so the loop goes on.
				var listOfeventviews = totalList.Where(x => x.AccessAllowed).ToList();
				foreach (var item in listOfeventviews)
				{
					try
					{ 
                        await manager.DownloadRessourceTaskAsync(item.APP_Background_Image, item.id.ToString(), "EventView", item.id.ToString());
						await manager.DownloadRessourceTaskAsync(item.APP_Customer_Image, item.id.ToString(), "EventViewCustomerLogo", item.id.ToString());
					}
					catch (Exception)
					{ 
                            
					}
				}
			}
            
			if(listofDeleteCrud.Any())
			{
				var list     = await eventAccess.GetLocalEventList(manager);
				var listfromOffline = list.Where(x => listofDeleteCrud.Any(y => y.EnitiyId.Equals(x.id.ToString()))).ToList();
				await eventAccess.DeleteEventList(listfromOffline);
			}

			// The receiver gets true only after every step; an exception earlier means it is not
			// called.
			receiver(true);
        }

        public async Task<List<EventView>> GetUpdatedEventList(RessourceManager manager)
        {
            EventAccess eventAccess = await Access.Create<EventAccess>(_connectionToSQLite);
            return await eventAccess.GetUpdatedEventList(manager);
        }

        public async Task FinishedDownload(EventView eventView)
        { 
            eventView.IsDownloaded = true;
            // DateTime.UtcNow has Kind Utc, so the K specifier appends "Z"; FFFFFFF drops trailing
            // zero digits of the fraction.
            eventView.LastDownloadTime = DateTime.UtcNow.ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'FFFFFFFK");

            EventAccess eventAccess = await Access.Create<EventAccess>(this._connectionToSQLite);
            await eventAccess.InsertOrReplace(eventView);
        }

        public async Task UpdateLastDownloadTime(EventView eventView, DateTime lastDownloadTime)
        {
            // Here K follows the Kind of the given value: "Z" for Utc, the local offset for Local,
            // nothing for Unspecified.
            eventView.LastDownloadTime = lastDownloadTime.ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'FFFFFFFK");

            EventAccess eventAccess = await Access.Create<EventAccess>(this._connectionToSQLite);
            await eventAccess.InsertOrReplace(eventView);
        }

        public async Task FinishedDeleting(EventView eventView)
        { 
            // The row is kept and only marked as not downloaded, which is how DeleteSingleEvent
            // keeps an event listed after removing its content.
            eventView.IsDownloaded = false;
            eventView.LastDownloadTime = null;

            EventAccess eventAccess = await Access.Create<EventAccess>(this._connectionToSQLite);
            await eventAccess.InsertOrReplace(eventView);
        }

        /// <summary>
        /// Gets all events!
        /// </summary>
        /// <returns>List of all events.</returns>
        /// <param name="manager">Manager.</param>
        public async Task<List<EventView>> GetAllEvents(RessourceManager manager)
        {
            // Reads only the local database; no web API call is made.
            EventAccess eventAccess = await Access.Create<EventAccess>(this._connectionToSQLite);
            return await eventAccess.GetLocalEventList(manager);
        }
        /// <summary>
        /// Deletes all events from sqlite and from directory.
        /// </summary>
        /// <returns><c>true</c>, if all events was deleted, <c>false</c> otherwise.</returns>
        /// <param name="manager">Manager.</param>
        public async Task<bool> DeleteAllEvents(RessourceManager manager)
        {
            var events = await GetAllEvents(manager);
            foreach (var eventView in events)
            {
				// Downloaded events have their related content, files and row removed; others only
				// have their row deleted. An exception from any event stops the loop.
				if (eventView.IsDownloaded == true)
				{
					await DeleteSingleEvent(manager, eventView, true);
				}
				else
				{
					var eventAccess = await Access.Create<EventAccess>(this._connectionToSQLite);
					await eventAccess.DeleteSingleEvent(eventView);
				}
                
            }
            return true;
        }

        public async Task<bool> UpdateBackgroundImage(EventView eventView, RessourceManager manager)
        {
            try
            { 
                // Old files are not deleted first, unlike ApplyImageUpdates.
                bool downloadedBackground = await manager.DownloadRessourceTaskAsync(eventView.APP_Background_Image, eventView.id.ToString(), "EventView", eventView.id.ToString());
                bool downloadedCustomerLogo = await manager.DownloadRessourceTaskAsync(eventView.APP_Customer_Image, eventView.id.ToString(), "EventViewCustomerLogo", eventView.id.ToString());
                // True only when both downloads report success; any exception from them yields
                // false.
                return downloadedBackground && downloadedCustomerLogo;
            }
            catch (Exception)
            { 
            
            }

            return false;
        }
    }
}
