/*
 * Manages event participants (PersonView) in the local SQLite store and the web service. These
 * methods set no FK_Event on persons. Event membership goes through ParticipantEventAccess, which
 * writes relations after a download and filters and sorts participants on read. A bulk download
 * fetches pictures in batches of up to PARALLEL_DOWNLOADS concurrent tasks, then saves all persons
 * and their event relations. Single lookups try the local store first and fall back to fetching
 * the whole event list from the service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using fenlarix.shared.Entities;
using fenlarix.shared.ServiceLayer;

namespace fenlarix.shared.DataAccessLayer
{
    public class ParticipantAccess : Access
    {
        /// <summary>
        /// Upper bound on picture downloads awaited together in one batch of
        /// DownloadParticipantsToDB.
        /// </summary>
        const int PARALLEL_DOWNLOADS = 8;

        /// <summary>
        /// Never returns null; a null service answer becomes an empty list, which
        /// GetSingleFromOnline relies on when it filters the result.
        /// </summary>
        public async Task<List<PersonView>> CallWebAPI(EventView Event)
        {
            var participantList = await GenericService.Get<List<PersonView>>("participant", Event.id.ToString(), null, "id");
            return participantList ?? new List<PersonView>();
        }

        /// <summary>
        /// Returns the service answer string, or an empty string when the service gives null.
        /// </summary>
        private async Task<string> CallWebAPIPost(EventView Event, PersonView personToSave)
        {
            var participantPostSuccess = await GenericService.Post("participant", personToSave, "User", Event.id.ToString(), null, "id");
            return participantPostSuccess ?? "";
        }

        /// <summary>
        /// Posts the person to the service, then saves it locally regardless of the post's answer.
        /// </summary>
        public async Task SetParticipant(Func<PersonView, bool> dataReadyHeandler, EventView Event, PersonView personToSave)
        {
            var participantPostSuccess = await CallWebAPIPost(Event, personToSave);

            await _sqLiteImplementation.InsertOrReplaceSingleInstance(personToSave);
        }

        /// <summary>
        /// With forcedownload the local store is skipped. Otherwise the person is looked up locally
        /// by an exact string match of id.ToString() against ParticipantID. The online path is used
        /// when the store is null or has no match. The handler is awaited with the person found; if
        /// neither path finds one, it is not called.
        /// </summary>
        public async Task GetParticipant(Func<PersonView, Task> dataReadyHeandler, RessourceManager manager, EventView eventView, string ParticipantID, bool forcedownload)
        {
            if (forcedownload)
            {
                await GetSingleFromOnline(dataReadyHeandler, manager, eventView, ParticipantID);
            }
            else
            {
                var _participants = await _sqLiteImplementation.GetAllData<PersonView>();
                if (_participants != null)
                {
                    var participant = _participants.Where(x => x.id.ToString() == ParticipantID).FirstOrDefault();

                    if (participant != null)
                    {
                        await dataReadyHeandler(participant);
                    }
                    else
                    {
                        await GetSingleFromOnline(dataReadyHeandler, manager, eventView, ParticipantID);
                    }
                }
                else
                {
                    await GetSingleFromOnline(dataReadyHeandler, manager, eventView, ParticipantID);
                }
            }
        }

        /// <summary>
        /// Downloads the event's full participant list and picks the entry whose id matches. A
        /// found person is saved, linked to the event, and has a non-empty picture downloaded
        /// before it reaches the handler, so a failing download keeps the handler from running.
        /// </summary>
        private async Task GetSingleFromOnline(Func<PersonView, Task> dataReadyHeandler, RessourceManager manager, EventView eventView, string ParticipantID)
        {
            var participantList = await CallWebAPI(eventView);
            var _participants = participantList.Where(x => x.id.ToString() == ParticipantID);
            // If no entry has ParticipantID, participant is null and nothing is stored.
            var participant = _participants.FirstOrDefault();
            if (participant == null)
            {
                return;
            }

            await _sqLiteImplementation.InsertOrReplaceSingleInstance(participant);
            var pi = await Create<ParticipantEventAccess>(_connectionToSQLite);
            await pi.InsertOrReplaceRelation(participant, eventView, 0);

            if (participant.Picture != null)
            {
                if (participant.Picture != "")
                {
                    await manager.DownloadRessourceTaskAsync(participant.Picture, eventView.id.ToString(), nameof(PersonView), participant.id.ToString());
                }
            }

            await dataReadyHeandler(participant);
        }

        /// <summary>
        /// Filtering and ordering are done by ParticipantEventAccess from the full stored list. An
        /// empty store short-circuits to an empty list without creating that accessor.
        /// </summary>
        public async Task<List<PersonView>> GetParticipantListWithoutNull(RessourceManager manager, EventView eventView, bool goOnline = false, Action<float> progressReport = null)
        {
            if (goOnline)
            {
                await DownloadParticipantsToDB(manager, eventView, progressReport);
            }

            List<PersonView> listFromOffline = await _sqLiteImplementation.GetAllData<PersonView>();
            if (listFromOffline == null || listFromOffline.Count == 0)
            {
                return new List<PersonView>();
            }


            return await (await Create<ParticipantEventAccess>(_connectionToSQLite)).FilterAndSortParticipantsForEvent(eventView, listFromOffline);
        }

        /// <summary>
        /// Same as the single-event overload but over several events, with no download step.
        /// </summary>
        public async Task<List<PersonView>> GetParticipantListWithoutNull(List<EventView> eventViews)
        {
            List<PersonView> listFromOffline = await _sqLiteImplementation.GetAllData<PersonView>();

            if (listFromOffline == null || listFromOffline.Count == 0)
            {
                return new List<PersonView>();
            }
            return await (await Create<ParticipantEventAccess>(_connectionToSQLite)).FilterAndSortParticipantsForEvents(eventViews, listFromOffline);
        }

        public async Task<bool> DeleteSingleParticipant(PersonView personView)
        {
            await _sqLiteImplementation.DeleteSingleObject(personView);
            return true;
        }

        public async Task<bool> DeleteParticipantList(List<PersonView> personViews)
        {
            await _sqLiteImplementation.DeleteListOfData(personViews);
            return true;
        }

        /// <summary>
        /// Saves the persons as they are; unlike DownloadParticipantsToDB, no event relation is
        /// written.
        /// </summary>
        public async Task InsertOrReplace(EventView eventView, List<PersonView> personViews)
        {
            if (personViews != null && personViews.Any())
            {
                await _sqLiteImplementation.InsertOrReplaceAllWithChildren(personViews);
            }
        }

        private async Task DownloadParticipantsToDB(RessourceManager manager, EventView eventView, Action<float> progressReport = null)
        {
            var listFromOnline = await CallWebAPI(eventView);
            if (listFromOnline == null || !listFromOnline.Any())
            {
                return;
            }

            // Slots for the current batch; a slot is filled only for persons with a picture and
            // reset to null once awaited.
            Task<bool>[] tasks = new Task<bool>[PARALLEL_DOWNLOADS];
            DateTime imageDownloadStart = DateTime.Now;
            for (int x = 0; x < listFromOnline.Count;)
            {
                var xFallback = x;
                try
                {
                    int t = 0;
                    // Persons without a picture advance x without taking a slot, so a batch can
                    // cover more than eight persons: with pictures missing at indexes 3 and 5, the
                    // first batch spans indexes 0 to 9 and ends with x = 10.
                    while (t < PARALLEL_DOWNLOADS && x < listFromOnline.Count)
                    {
                        if (listFromOnline[x] != null && !string.IsNullOrEmpty(listFromOnline[x].Picture))
                        {
                            tasks[t++] = manager.DownloadRessourceTaskAsync(listFromOnline[x].Picture, eventView.id.ToString(), nameof(PersonView), listFromOnline[x].id.ToString());
                        }
                        x++;
                    }
                    for (int j = 0; j < PARALLEL_DOWNLOADS; j++)
                    {
                        if (tasks[j] != null)
                        {
                            try
                            {
                                await tasks[j];
                            }
                            catch (Exception)
                            {
                                // A picture that cannot be downloaded is skipped; the person is still saved.
                            }
                            tasks[j] = null;
                        }
                    }
                    // Reported after each batch with x already past it, so 20 persons with
                    // pictures give 0.4, 0.8 and 1.0.
                    progressReport?.Invoke((float)x / listFromOnline.Count);
                }
                catch (Exception)
                {
                    // On any other failure, x is reset to the start of the batch, so the whole batch is
                    // tried again with no retry limit. Slots not yet awaited keep their tasks and
                    // are awaited in the next pass.
                    x = xFallback;
                }
            }

            TimeSpan span = DateTime.Now - imageDownloadStart;

            // Persons are stored only after every batch has finished, then linked to the event
            // through ParticipantEventAccess.
            await _sqLiteImplementation.InsertOrReplaceAllWithChildren(listFromOnline);
            var pi = await Create<ParticipantEventAccess>(_connectionToSQLite);
            await pi.InsertOrReplace(eventView, listFromOnline);
        }

        /// <summary>
        /// Copies Company, Description and ShowPicture from the app user onto the stored person
        /// with the same id; nothing happens when no such person is stored.
        /// </summary>
        public async Task UpdateParticipantDataForUser(AppUserView appUserView)
        {
            var _participants = await _sqLiteImplementation.GetAllData<PersonView>();
            var participant = _participants?.Where(arg => arg.id == appUserView.id).FirstOrDefault();
            if (participant != null)
            {
                participant.Company = appUserView.Company;
                participant.Description = appUserView.Description;
                participant.ShowPicture = appUserView.ShowPicture;

                await _sqLiteImplementation.InsertOrReplaceWithChildren(participant);
            }
        }
    }
}
