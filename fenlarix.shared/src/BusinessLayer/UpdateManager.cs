/*
 * Synchronises an event's change records (Update objects) between the backend and the local SQLite
 * store and hands them to per-entity managers. DownloadUpdatesFromBackend fetches changes since
 * the event's last download time, merges them with the records already stored, saves the result
 * and posts evaluation results. ApplySilentUpdates then passes stored records that have no pending
 * image to the matching manager by entity type, and ApplyImageUpdates handles the records flagged
 * as image-pending while reporting progress. After each apply step, records the manager marked
 * finished are deleted and the others stay stored for a later run. All managers and every
 * UpdateAccess instance work through the single connection passed to the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Threading.Tasks;

using SQLite.Net.Async;
using fenlarix.shared.DataAccessLayer;
using fenlarix.shared.Entities;
using SQLiteNetExtensionsAsync.Extensions;

namespace fenlarix.shared.BusinessLayer
{
    /// <summary>
    /// Holds one manager per entity type and routes Update records to them by their Enitiy string;
    /// across calls, the only state the instance keeps is the last downloaded list.
    /// </summary>
    public class UpdateManager
    {
        /// <summary>
        /// Connection that a new UpdateAccess is created from on each public call; the managers are
        /// built on the same one.
        /// </summary>
        readonly SQLiteAsyncConnection _connectionToSql;

        /// <summary>
        /// Per-entity managers that receive the filtered update lists; _evaluateResultViewManager
        /// is only used to read and post evaluation results.
        /// </summary>
        readonly AppLocationManager _appLocationManager;
        readonly InformationManager _informationManager;
        readonly ParticipantManager _participantManager;
        readonly SponsorManager _sponsorManager;
        readonly EvaluateManager _evaluateManager;
        readonly ExhibitorManager _exhibitorManager;
        readonly SpeakerManager _speakerManager;
        readonly SessionManager _sessionManager;
        readonly TrackManager _trackManager;
        readonly EventManager _eventManager;
        readonly EvaluateResultViewManager _evaluateResultViewManager;
        readonly LocationManager _locationManager;
        readonly DocumentManager _documentManager;
        readonly NewsManager _newsManager;

        /// <summary>
        /// Last event-filtered list fetched from the backend, replaced by
        /// DownloadUpdatesFromBackend and GetUpdates; DownloadUpdatesFromBackend uses its count to
        /// decide whether to move the download time forward.
        /// </summary>
        List<Update> _updates;

        /// <summary>
        /// All fourteen managers share conn, so they and the UpdateAccess instances read and write
        /// the same database.
        /// </summary>
        public UpdateManager(SQLiteAsyncConnection conn)
        {
            this._connectionToSql = conn;

            this._appLocationManager = new AppLocationManager(conn);
            this._informationManager = new InformationManager(conn);
            this._participantManager = new ParticipantManager(conn);
            this._sponsorManager = new SponsorManager(conn);
            this._evaluateManager = new EvaluateManager(conn);
            this._exhibitorManager = new ExhibitorManager(conn);
            this._speakerManager = new SpeakerManager(conn);
            this._sessionManager = new SessionManager(conn);
            this._trackManager = new TrackManager(conn);
            this._eventManager = new EventManager(conn);
            this._documentManager = new DocumentManager(conn);
            this._locationManager = new LocationManager(conn);
            this._evaluateResultViewManager = new EvaluateResultViewManager(conn);
            this._newsManager = new NewsManager(conn);

            this._updates = new List<Update>();
        }
        
        /// <summary>
        /// Fetches changes newer than eventView.LastDownloadTime, merges them with the stored
        /// records for the event, saves the merged list and returns its length, which counts both
        /// fresh and carried-over records. Example: the backend sends two records with the same
        /// Enitiy, EnitiyId and CRUD plus one other record, and storage holds a copy of that other
        /// record plus one record the backend did not send; the merged list then has 3 entries and
        /// 3 is returned.
        /// </summary>
        public async Task<int> DownloadUpdatesFromBackend(EventView eventView)
        {
            var updateAccess = await Access.Create<UpdateAccess>(_connectionToSql);
            // Captured before the backend request, so the saved download time is never later than
            // the moment the query was made.
            DateTime startWithDownload = DateTime.UtcNow;
            List<Update> updates = await updateAccess.GetUpdateListFromBackend(eventView.id.ToString(), eventView.LastDownloadTime);
            
            // Filter to ensure only updates from this event are handled. 
            this._updates = updates.Where(x => x.EventId == eventView.id.ToString()).ToList();

            // Keeps the first backend record for each (Enitiy, EnitiyId, CRUD) key and drops later
            // duplicates; each kept record gets EventId stamped again.
            List<Update> finalList = new List<Update>();
            foreach (Update update in _updates)
            {
                if (finalList.Find(uniqueUpdate => { return update.Enitiy == uniqueUpdate.Enitiy && update.EnitiyId == uniqueUpdate.EnitiyId && update.CRUD == uniqueUpdate.CRUD; }) == null)
                {
                    update.EventId = eventView.id.ToString();
                    finalList.Add(update);
                }
            }

            // Stored records are merged after the fresh ones, so a fresh record wins for any
            // shared key and a stored record survives only when the backend sent nothing for its
            // key.
            List<Update> storedUpdates = await updateAccess.GetUpdatesFromDatabase(eventView);
            foreach (Update update in storedUpdates)
            {
                var res = finalList.Find(x => { return update.Enitiy == x.Enitiy && update.EnitiyId == x.EnitiyId && update.CRUD == x.CRUD; });
                if ( res == null)
                {
                    update.EventId = eventView.id.ToString();
                    finalList.Add(update);
                }
                else
                {
                    // The stored twin is discarded, and the fresh record gets both flags cleared
                    // so that ApplySilentUpdates will select it.
                    res.UpdateIsFinished = false;
                    res.ImageUpdatePending = false;
                }
            }

            // Writes every merged record, fresh or stored, back with insert-or-replace.
            await updateAccess.InsertOrReplaceUpdates(eventView, finalList);

            
            // Uses the event-filtered backend count, not finalList, so the download time only
            // advances when the backend returned records for this event; an empty fetch leaves it
            // unchanged and the same window is queried again next time.
            if (_updates.Count > 0)
            {
                await _eventManager.UpdateLastDownloadTime(eventView, startWithDownload);
            }

            // Runs on every call, even when no updates arrived; its boolean result is ignored.
            await PostEvaluationResultOnline();

            return finalList.Count;
        }

        #region Silent Updates




        /// <summary>
        /// Applies stored records that are neither finished nor image-pending, grouped by Enitiy,
        /// and returns the module names that had at least one such record. Records tagged
        /// "MySession" go to the session manager's agenda method and are reported as "MyAgenda".
        /// Records with any other Enitiy value are not selected and stay stored unchanged.
        /// </summary>
        public async Task<List<string>> ApplySilentUpdates(EventView eventView)
        {
            var updateAccess = await Access.Create<UpdateAccess>(_connectionToSql);
            List<Update> updateList = await updateAccess.GetUpdatesFromDatabase(eventView);

            List<string> updatedModules = new List<string>();

            //Update Events
            List<Update> eventUpdates = updateList.FindAll(delegate (Update update) { return !update.UpdateIsFinished && !update.ImageUpdatePending && update.Enitiy == "Event"; });

            //Update Sessions
            List<Update> sessionUpdates = updateList.FindAll(delegate (Update update) { return !update.UpdateIsFinished && !update.ImageUpdatePending && update.Enitiy == "Session"; });

            //Update MyAgendaItems
            List<Update> myAgendaUpdates = updateList.FindAll(delegate (Update update) { return !update.UpdateIsFinished && !update.ImageUpdatePending && update.Enitiy == "MySession"; });

            //Update Tracks
            List<Update> trackUpdates = updateList.FindAll(delegate (Update update) { return !update.UpdateIsFinished && !update.ImageUpdatePending && update.Enitiy == "Track"; });

            //Update Participants
            List<Update> participantUpdates = updateList.FindAll(delegate (Update update) { return !update.UpdateIsFinished && !update.ImageUpdatePending && update.Enitiy == "Participant"; });

            //Update Exhibitors
            List<Update> exhibitorUpdates = updateList.FindAll(delegate (Update update) { return !update.UpdateIsFinished && !update.ImageUpdatePending && update.Enitiy == "Exhibitor"; });

            //Update Information
            List<Update> informationUpdates = updateList.FindAll(delegate (Update update) { return !update.UpdateIsFinished && !update.ImageUpdatePending && update.Enitiy == "Information"; });

            //Update Speakers
            List<Update> speakerUpdates = updateList.FindAll(delegate (Update update) { return !update.UpdateIsFinished && !update.ImageUpdatePending && update.Enitiy == "Speaker"; });

            //Update Locations
            List<Update> locationUpdates = updateList.FindAll(delegate (Update update) { return !update.UpdateIsFinished && !update.ImageUpdatePending && update.Enitiy == "Location"; });

            //Update Sponsors
            List<Update> sponsorUpdates = updateList.FindAll(delegate (Update update) { return !update.UpdateIsFinished && !update.ImageUpdatePending && update.Enitiy == "Sponsor"; });

            //Update Documents
            List<Update> documentUpdates = updateList.FindAll(delegate (Update update) { return !update.UpdateIsFinished && !update.ImageUpdatePending && update.Enitiy == "Document"; });

            //Update AppLocations
            List<Update> appLocationUpdates = updateList.FindAll(delegate (Update update) { return !update.UpdateIsFinished && !update.ImageUpdatePending && update.Enitiy == "AppLocation"; });

            //Update Evaluations
            List<Update> evaluationUpdates = updateList.FindAll(delegate (Update update) { return !update.UpdateIsFinished && !update.ImageUpdatePending && update.Enitiy == "Evaluation"; });

            //Update News
            List<Update> newsUpdates = updateList.FindAll(delegate (Update update) { return !update.UpdateIsFinished && !update.ImageUpdatePending && update.Enitiy == "News"; });


            // Each block follows the same pattern: the manager applies the list, then the records
            // still unfinished are saved back and the ones with UpdateIsFinished set are deleted.
            // The split reads the flags after the manager returns, so whatever the manager sets on
            // each Update decides whether it is tried again on the next run.
            if (eventUpdates.Count > 0)
            {
                updatedModules.Add("Event");
                await _eventManager.ApplyUpdates(eventView, eventUpdates);
                await updateAccess.InsertOrReplaceUpdates(eventView, eventUpdates.FindAll(x => !x.UpdateIsFinished));
                await updateAccess.DeleteUpdates(eventUpdates.FindAll(x => x.UpdateIsFinished));
            }

            if (myAgendaUpdates.Count > 0)
            {
                updatedModules.Add("MyAgenda");
                // Agenda records go through the session manager's ApplyMyAgendaUpdates, and they
                // run before the Session block at the end.
                await _sessionManager.ApplyMyAgendaUpdates(eventView, myAgendaUpdates);
                await updateAccess.InsertOrReplaceUpdates(eventView, myAgendaUpdates.FindAll(x => !x.UpdateIsFinished));
                await updateAccess.DeleteUpdates(myAgendaUpdates.FindAll(x => x.UpdateIsFinished));
            }

            if (trackUpdates.Count > 0)
            {
                updatedModules.Add("Track");
                await _trackManager.ApplyUpdates(eventView, trackUpdates);
                await updateAccess.InsertOrReplaceUpdates(eventView, trackUpdates.FindAll(x => !x.UpdateIsFinished));
                await updateAccess.DeleteUpdates(trackUpdates.FindAll(x => x.UpdateIsFinished));
            }

            if (participantUpdates.Count > 0)
            {
                updatedModules.Add("Participant");
                await _participantManager.ApplyUpdates(eventView, participantUpdates);
                await updateAccess.InsertOrReplaceUpdates(eventView, participantUpdates.FindAll(x => !x.UpdateIsFinished));
                await updateAccess.DeleteUpdates(participantUpdates.FindAll(x => x.UpdateIsFinished));
            }

            if (exhibitorUpdates.Count > 0)
            {
                updatedModules.Add("Exhibitor");
                await _exhibitorManager.ApplyUpdates(eventView, exhibitorUpdates);
                await updateAccess.InsertOrReplaceUpdates(eventView, exhibitorUpdates.FindAll(x => !x.UpdateIsFinished));
                await updateAccess.DeleteUpdates(exhibitorUpdates.FindAll(x => x.UpdateIsFinished));
            }

            if (informationUpdates.Count > 0)
            {
                updatedModules.Add("Information");
                await _informationManager.ApplyUpdates(eventView, informationUpdates);
                await updateAccess.InsertOrReplaceUpdates(eventView, informationUpdates.FindAll(x => !x.UpdateIsFinished));
                await updateAccess.DeleteUpdates(informationUpdates.FindAll(x => x.UpdateIsFinished));
            }

            if (speakerUpdates.Count > 0)
            {
                updatedModules.Add("Speaker");
                await _speakerManager.ApplyUpdates(eventView, speakerUpdates);
                await updateAccess.InsertOrReplaceUpdates(eventView, speakerUpdates.FindAll(x => !x.UpdateIsFinished));
                await updateAccess.DeleteUpdates(speakerUpdates.FindAll(x => x.UpdateIsFinished));
            }

            if (locationUpdates.Count > 0)
            {
                updatedModules.Add("Location");
                await _locationManager.ApplyUpdates(eventView, locationUpdates);
                await updateAccess.InsertOrReplaceUpdates(eventView, locationUpdates.FindAll(x => !x.UpdateIsFinished));
                await updateAccess.DeleteUpdates(locationUpdates.FindAll(x => x.UpdateIsFinished));
            }

            if (sponsorUpdates.Count > 0)
            {
                updatedModules.Add("Sponsor");
                await _sponsorManager.ApplyUpdates(eventView, sponsorUpdates);
                await updateAccess.InsertOrReplaceUpdates(eventView, sponsorUpdates.FindAll(x => !x.UpdateIsFinished));
                await updateAccess.DeleteUpdates(sponsorUpdates.FindAll(x => x.UpdateIsFinished));
            }

            if (documentUpdates.Count > 0)
            {
                updatedModules.Add("Document");
                await _documentManager.ApplyUpdates(eventView, documentUpdates);
                await updateAccess.InsertOrReplaceUpdates(eventView, documentUpdates.FindAll(x => !x.UpdateIsFinished));
                await updateAccess.DeleteUpdates(documentUpdates.FindAll(x => x.UpdateIsFinished));
            }

            if (appLocationUpdates.Count > 0)
            {
                updatedModules.Add("AppLocation");
                await this._appLocationManager.ApplyUpdates(eventView, appLocationUpdates);
                await updateAccess.InsertOrReplaceUpdates(eventView, appLocationUpdates.FindAll(x => !x.UpdateIsFinished));
                await updateAccess.DeleteUpdates(appLocationUpdates.FindAll(x => x.UpdateIsFinished));
            }

            if (evaluationUpdates.Count > 0)
            {
                updatedModules.Add("Evaluation");
                await this._evaluateManager.ApplyUpdates(eventView, evaluationUpdates);
                await updateAccess.InsertOrReplaceUpdates(eventView, evaluationUpdates.FindAll(x => !x.UpdateIsFinished));
                await updateAccess.DeleteUpdates(evaluationUpdates.FindAll(x => x.UpdateIsFinished));
            }


            if (newsUpdates.Count > 0)
            {
                updatedModules.Add("News");
                await this._newsManager.ApplyUpdates(eventView, newsUpdates);
                await updateAccess.InsertOrReplaceUpdates(eventView, newsUpdates.FindAll(x => !x.UpdateIsFinished));
                await updateAccess.DeleteUpdates(newsUpdates.FindAll(x => x.UpdateIsFinished));
            }
           



            // Sessions are applied last, after events, agenda entries, tracks, speakers, locations
            // and every other type handled above.
            if (sessionUpdates.Count > 0)
            {
                updatedModules.Add("Session");
                await _sessionManager.ApplyUpdates(eventView, sessionUpdates);
                await updateAccess.InsertOrReplaceUpdates(eventView, sessionUpdates.FindAll(x => !x.UpdateIsFinished));
                await updateAccess.DeleteUpdates(sessionUpdates.FindAll(x => x.UpdateIsFinished));
            }

            
            // Names appear in block order, with "Session" last when present.
            return updatedModules;
        }

        #endregion

        #region Image Updates

        /// <summary>
        /// Counts stored records flagged ImageUpdatePending for the event, whatever their entity
        /// type or finished state; returns 0 when the store gives back null.
        /// </summary>
        public async Task<int> NumberOfPendingImageUpdates(EventView eventView)
        {
            var updateAccess = await Access.Create<UpdateAccess>(_connectionToSql);
            List<Update> updateList = await updateAccess.GetUpdatesFromDatabase(eventView);
            if (updateList is null)
                return 0;
            List<Update> imageUpdateList = updateList.FindAll(delegate (Update update) { return update.ImageUpdatePending; });
            return imageUpdateList.Count;
        }

        /// <summary>
        /// Processes image-pending records for seven entity types and returns the names of the
        /// types processed. Each time a manager invokes the callback, it reports overall progress
        /// between 0 and 1 and a per-type status line. Unfinished records are neither saved nor
        /// deleted by this method.
        /// </summary>
        public async Task<List<string>> ApplyImageUpdates(EventView eventView, IProgress<float> progressReporter, Action<string> statusUpdateCallback, RessourceManager manager)
        {
            var updateAccess = await Access.Create<UpdateAccess>(_connectionToSql);
            // Loads only image-pending records, whether or not UpdateIsFinished is set; the
            // per-type filters below add no further flag checks.
            List<Update> updateList = (await updateAccess.GetUpdatesFromDatabase(eventView)).FindAll(delegate (Update update) { return update.ImageUpdatePending; });
            List<string> updatedModules = new List<string>();

            //Update Events
            List<Update> eventUpdates = updateList.FindAll(delegate (Update update) { return update.Enitiy == "Event"; });

            //Update Participants
            List<Update> participantUpdates = updateList.FindAll(delegate (Update update) { return update.Enitiy == "Participant"; });

            //Update Exhibitors
            List<Update> exhibitorUpdates = updateList.FindAll(delegate (Update update) { return update.Enitiy == "Exhibitor"; });

            //Update Speakers
            List<Update> speakerUpdates = updateList.FindAll(delegate (Update update) { return update.Enitiy == "Speaker"; });

            //Update Sponsors
            List<Update> sponsorUpdates = updateList.FindAll(delegate (Update update) { return update.Enitiy == "Sponsor"; });

            //Update AppLocations
            List<Update> appLocationUpdates = updateList.FindAll(delegate (Update update) { return update.Enitiy == "AppLocation"; });

            //Update News
            List<Update> newsUpdates = updateList.FindAll(delegate (Update update) { return update.Enitiy == "News"; });

            // Each step is an equal share of all pending records. Example: 3 Speaker records and 1
            // Sponsor record give 0.25 per step, so the speaker callbacks report 0.25, 0.5 and
            // 0.75 with status counts 1 / 3 to 3 / 3, and the sponsor callback reports 1.0. With
            // no pending records the float division gives infinity, but then no block runs and the
            // value is never reported.
            float progressPerUpdate = 1f / updateList.Count;
            // currentUpdate runs across all entity types for the progress value;
            // currentUpdateForEntity counts within one type for the status text and is reset to 0
            // after each block.
            int currentUpdate = 0;
            int currentUpdateForEntity = 0;


            if (eventUpdates.Count > 0)
            {
                updatedModules.Add("Event");
                // The delegate is the per-item callback, and both counters advance only when the
                // manager invokes it, so the reported progress depends on how often each manager
                // calls back.
                await _eventManager.ApplyImageUpdates(eventView, eventUpdates, manager, delegate ()
                  {
                      progressReporter.Report(++currentUpdate * progressPerUpdate);
                      statusUpdateCallback.Invoke(StringConfig.update_message_event + " " + (++currentUpdateForEntity) + " / " + eventUpdates.Count);
                  });
                // Only finished records are deleted; unlike the silent path, nothing is written
                // back here.
                await updateAccess.DeleteUpdates(eventUpdates.FindAll(x => x.UpdateIsFinished));
                currentUpdateForEntity = 0;
            }

            if (participantUpdates.Count > 0)
            {
                updatedModules.Add("Participant");
                await _participantManager.ApplyImageUpdates(eventView, participantUpdates, manager, delegate ()
                {
                    progressReporter.Report(++currentUpdate * progressPerUpdate);
                    statusUpdateCallback.Invoke(StringConfig.update_message_participant + " " + (++currentUpdateForEntity) + " / " + participantUpdates.Count);
                });
                await updateAccess.DeleteUpdates(participantUpdates.FindAll(x => x.UpdateIsFinished));
                currentUpdateForEntity = 0;
            }

            if (exhibitorUpdates.Count > 0)
            {
                updatedModules.Add("Exhibitor");
                await _exhibitorManager.ApplyImageUpdates(eventView, exhibitorUpdates, manager, delegate ()
                {
                    progressReporter.Report(++currentUpdate * progressPerUpdate);
                    statusUpdateCallback.Invoke(StringConfig.update_message_exhibitor + " " + (++currentUpdateForEntity) + " / " + exhibitorUpdates.Count);
                });
                await updateAccess.DeleteUpdates(exhibitorUpdates.FindAll(x => x.UpdateIsFinished));
                currentUpdateForEntity = 0;
            }

            if (speakerUpdates.Count > 0)
            {
                updatedModules.Add("Speaker");
                await _speakerManager.ApplyImageUpdates(eventView, speakerUpdates, manager, delegate ()
                {
                    progressReporter.Report(++currentUpdate * progressPerUpdate);
                    statusUpdateCallback.Invoke(StringConfig.update_message_speaker + " " + (++currentUpdateForEntity) + " / " + speakerUpdates.Count);
                });
                await updateAccess.DeleteUpdates(speakerUpdates.FindAll(x => x.UpdateIsFinished));
                currentUpdateForEntity = 0;
            }

            if (sponsorUpdates.Count > 0)
            {
                updatedModules.Add("Sponsor");
                await _sponsorManager.ApplyImageUpdates(eventView, sponsorUpdates, manager, delegate ()
                {
                    progressReporter.Report(++currentUpdate * progressPerUpdate);
                    statusUpdateCallback.Invoke(StringConfig.update_message_sponsor + " " + (++currentUpdateForEntity) + " / " + sponsorUpdates.Count);
                });
                await updateAccess.DeleteUpdates(sponsorUpdates.FindAll(x => x.UpdateIsFinished));
                currentUpdateForEntity = 0;
            }

            if (appLocationUpdates.Count > 0)
            {
                updatedModules.Add("AppLocation");
                await this._appLocationManager.ApplyImageUpdates(eventView, appLocationUpdates, manager, delegate ()
                {
                    progressReporter.Report(++currentUpdate * progressPerUpdate);
                    statusUpdateCallback.Invoke(StringConfig.update_message_app_location + " " + (++currentUpdateForEntity) + " / " + appLocationUpdates.Count);
                });
                await updateAccess.DeleteUpdates(appLocationUpdates.FindAll(x => x.UpdateIsFinished));
                currentUpdateForEntity = 0;
            }

            if (newsUpdates.Count > 0)
            {
                updatedModules.Add("News");
                await this._newsManager.ApplyImageUpdates(eventView, newsUpdates, manager, delegate ()
                {
                    progressReporter.Report(++currentUpdate * progressPerUpdate);
                    statusUpdateCallback.Invoke(StringConfig.update_message_app_location + " " + (++currentUpdateForEntity) + " / " + newsUpdates.Count);
                });
                // This last block does not reset currentUpdateForEntity, as no block follows it.
                await updateAccess.DeleteUpdates(newsUpdates.FindAll(x => x.UpdateIsFinished));
            }


            // Forces completion, since pending records whose Enitiy is not one of the seven types
            // count toward progressPerUpdate but never advance currentUpdate.
            progressReporter.Report(1);
            return updatedModules;
        }

        #endregion

        /// <summary>
        /// Deletes every stored record for the event, including unfinished and image-pending ones.
        /// </summary>
        public async Task DeleteUpdateList(EventView eventView)
        {
            var updateAccess = await Access.Create<UpdateAccess>(_connectionToSql);
            var updateList = await updateAccess.GetUpdatesFromDatabase(eventView);

            await updateAccess.DeleteUpdates(updateList);
        }

        /// <summary>
        /// Fetches and filters like DownloadUpdatesFromBackend, but it does not merge or store the
        /// records and does not move the download time; the list is kept in _updates and returned.
        /// </summary>
        [Obsolete("Old update process. Use silent updates instead.", false)]
        public async Task<List<Update>> GetUpdates(EventView eventView)
        {

            var updateAccess = await Access.Create<UpdateAccess>(_connectionToSql);
            List<Update> updates = await updateAccess.GetUpdateListFromBackend(eventView.id.ToString(), eventView.LastDownloadTime);

            this._updates = updates.Where(x => x.EventId == eventView.id.ToString()).ToList();

            await this.PostEvaluationResultOnline();

            return this._updates;
        }

        bool Report(IProgress<float> progressReporter, float value)
        {
            progressReporter.Report(value);
            return true;
        }

        /// <summary>
        /// Sends all locally stored evaluation results, one call each. The method returns false when
        /// there is nothing to send or the list is null. Otherwise it returns the result of the
        /// post.
        /// </summary>
        public async Task<bool> PostEvaluationResultOnline()
        {
            List<EvaluateResultView> resultList = await _evaluateResultViewManager.GetEvaluateResultList();
            bool IsPosted = false;
            if (resultList != null)
            {
                if (resultList.Count > 0)
                {
                    IsPosted = await _evaluateResultViewManager.PostEvaluateResultList(resultList);
                }
            }
            return IsPosted;
        }
    }

}
