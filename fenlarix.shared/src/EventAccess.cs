/*
 * Synchronises the locally stored events with the web service's event list and keeps each event's
 * background and customer images current. GetUpdatedEventList first reads the stored events and
 * fetches the online list. It then deletes stored events that are absent online through
 * EventManager, downloads new or changed images in fixed-size batches, and writes the online list
 * back with each stored event's download flags carried over. The remaining members are thin
 * wrappers over the SQLite store.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;
using fenlarix.shared.Entities;
using fenlarix.shared.DataAccessLayer;
using fenlarix.shared.ServiceLayer;

namespace fenlarix.shared
{
	public class EventAccess : Access
	{
	    public async Task<List<EventView>> CallWebAPI()
	    {
            // Requests the "event" path with an empty key; a null result becomes an empty list.
            List<EventView> eventViews = await GenericService.Get<List<EventView>>("event", "", id: "id") ?? new List<EventView>();
	        return eventViews;
	    }

	    public async Task<List<EventView>> GetLocalEventList(RessourceManager manager)
	    {
            var localData = await _sqLiteImplementation.GetAllData<EventView>() ?? new List<EventView>();

	        return localData;
	    }

		public async Task<bool> DeleteSingleEvent(EventView eventView)
	    {
            await _sqLiteImplementation.DeleteSingleObject(eventView);

	        return true;
	    }

	    public async Task<bool> DeleteEventList(List<EventView> eventViews)
	    {
            await _sqLiteImplementation.DeleteListOfData(eventViews);

	        return true;
	    }

	    public async Task<bool> InsertOrReplace(EventView eventView, List<EventView> eventViews)
	    {
	        // The list is stored only when it has items; the method returns true either way.
	        if (eventViews != null && Enumerable.Any(eventViews)) {
	            await	_sqLiteImplementation.InsertOrReplaceAllWithChildren(eventViews);
	        }

	        return true;
	    }
		/// <summary>
		/// Size of the task array that holds one batch of concurrent image downloads.
		/// </summary>
		private const int PARALLEL_DOWNLOADS = 8;
	    public async Task<List<EventView>> GetUpdatedEventList(RessourceManager manager)
	    {
	        List<EventView> listFromOffline = await _sqLiteImplementation.GetAllData<EventView>();
	        if (listFromOffline == null)
	        {
	            listFromOffline = new List<EventView>();
	        }

	        List<EventView> listFromOnline = await CallWebAPI();

	        foreach (EventView offlineEvent in listFromOffline)
	        {
	            // An event that is missing from the online list is deleted locally with
	            // deleteEventAlso set, so an empty online response removes every stored event.
	            if (offlineEvent != null && listFromOnline.FirstOrDefault(onlineEvent => onlineEvent.id == offlineEvent.id) == null)
	            {
	                await (new EventManager(_connectionToSQLite).DeleteSingleEvent(manager, offlineEvent, deleteEventAlso: true));
	            }
	        }

		    {
				Task<bool>[] tasks = new Task<bool>[PARALLEL_DOWNLOADS];
				DateTime imageDownloadStart = DateTime.Now;
				// i is advanced only by the inner loop, once per event, so each pass of this loop
				// handles the next batch of events.
				for (int i = 0; i<listFromOnline.Count; )
				{
					try
					{
						// The PARALLEL_DOWNLOADS - 1 bound leaves room for a second task per
						// event: an event entered with j = 6 can fill slots 6 and 7, while j = 7
						// ends the batch without overflowing the array.
						for (int j = 0; j < PARALLEL_DOWNLOADS - 1 && i < listFromOnline.Count; i++)
						{
							EventView currentEvent = listFromOnline[i];
							EventView dbEvent = listFromOffline.Find(x => x.id == currentEvent.id);
							if (dbEvent != null)
							{
								// The online record replaces the stored one at the end, so the
								// local download state is copied onto it here.
								currentEvent.IsDownloaded = dbEvent.IsDownloaded;
								currentEvent.LastDownloadTime = dbEvent.LastDownloadTime;
								// Images are downloaded again only for permitted events whose
								// image names differ from the stored ones.
								if (currentEvent.AccessAllowed && (currentEvent.APP_Background_Image != dbEvent.APP_Background_Image || currentEvent.APP_Customer_Image != dbEvent.APP_Customer_Image))
								{
									try
									{
										if (!String.IsNullOrEmpty(currentEvent.APP_Background_Image))
											tasks[j++] = manager.DownloadRessourceTaskAsync(currentEvent.APP_Background_Image, currentEvent.id.ToString(), "EventView", currentEvent.id.ToString());
										if (!String.IsNullOrEmpty(currentEvent.APP_Customer_Image))
											tasks[j++] = manager.DownloadRessourceTaskAsync(currentEvent.APP_Customer_Image, currentEvent.id.ToString(), "EventViewCustomerLogo", currentEvent.id.ToString());
									}
									catch (Exception e) { }
								}
							}
							else if (currentEvent.AccessAllowed)
							{
								// Events not yet stored get their images whenever access is
								// allowed.
								try
								{
									if (!String.IsNullOrEmpty(currentEvent.APP_Background_Image))
										tasks[j++] = manager.DownloadRessourceTaskAsync(currentEvent.APP_Background_Image, currentEvent.id.ToString(), "EventView", currentEvent.id.ToString());
									if (!String.IsNullOrEmpty(currentEvent.APP_Customer_Image))
										tasks[j++] = manager.DownloadRessourceTaskAsync(currentEvent.APP_Customer_Image, currentEvent.id.ToString(), "EventViewCustomerLogo", currentEvent.id.ToString());
								}
								catch (Exception e) { }
							}
						}
						// All tasks of the batch are already running, so awaiting them in slot
						// order waits for all of them and clears each slot for the next batch.
						for (int j = 0; j < PARALLEL_DOWNLOADS; j++)
						{
							if (tasks[j] != null)
							{
								await tasks[j];
								tasks[j] = null;
							}
						}
					}
					catch (Exception e)
					{
						// Any failed download ends its batch; the remaining slots are cleared and
						// the loop moves on to the next events.
						Array.Clear(tasks, 0, tasks.Length);
						// i has already moved past the failed batch's events, so their images are
						// not retried in this call.
						continue;
					}
				}
				TimeSpan imageDownloadDuration = DateTime.Now - imageDownloadStart;
			}

	        // Writes the online records with their copied download fields, then rereads the table
	        // so the result reflects what is stored.
	        await _sqLiteImplementation.InsertOrReplaceAll(listFromOnline);
	        listFromOffline = await _sqLiteImplementation.GetAllData<EventView>();

	        return listFromOffline ?? new List<EventView>();
	    }

	    public async Task InsertOrReplace(EventView eventView)
	    {
	        // Stores or replaces this one event alone.
	        await _sqLiteImplementation.InsertOrReplaceSingleInstance(eventView);
	    }
	}
}
