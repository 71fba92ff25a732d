/*
 * Loads an event's sessions from the local SQLite store and fills in each one's location, speakers
 * and, in some paths, documents, returning them through a callback or as a list. It also saves a
 * session's agenda flag locally and pushes it through SessionAccess.SyncToWebAPI. It applies lists
 * of Update records by deleting local rows, or by replacing them with rows from
 * SessionAccess.CallWebAPI, while keeping the local agenda choice. The connection given to the
 * constructor is shared by the location, speaker and document managers built here. Every method
 * creates its own SessionAccess through Access.Create before touching data.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using fenlarix.shared.DataAccessLayer;
using fenlarix.shared.Entities;
using SQLite.Net.Async;

namespace fenlarix.shared.BusinessLayer
{
    public class SessionManager
    {
        private readonly SQLiteAsyncConnection _connectionToSql;
        /// <summary>
        /// Helper managers that load the related location, speaker and document lists for an event;
        /// all three are built on the same connection as this class.
        /// </summary>
        private readonly LocationManager _locationManager;
        private readonly SpeakerManager _speakerManager;
        private readonly DocumentManager _documentManager;

        public SessionManager(SQLiteAsyncConnection conn)
        {
            _connectionToSql = conn;
            _locationManager = new LocationManager(conn);
            _speakerManager = new SpeakerManager(conn);
            _documentManager = new DocumentManager(conn);
        }

        /// <summary>
        /// Loads all sessions, speakers and locations of the event, then picks the session whose id
        /// equals sessionId. It resolves that session's location and speakers and passes it to
        /// dataReadyHeandler, whose bool result is ignored. Precondition: sessionId must parse as a
        /// Guid and name a session of the event, because the result is dereferenced right after the
        /// lookup.
        /// </summary>
        public async Task GetSingleSession(Func<SessionView, bool> dataReadyHeandler, string sessionId,
            EventView Event, RessourceManager manager)
        {
            SessionAccess sessionAccess = await Access.Create<SessionAccess>(_connectionToSql);
            List<SessionView> sessionList = await sessionAccess.GetSessionListWithoutNull(Event, false);
            List<UserView> speakerList = await _speakerManager.GetSpeakerListWithoutHandler(Event, manager);
            List<LocationView> locationList = await _locationManager.GetLocationListWithouthandler(Event);


            // Guid.Parse runs inside the lambda, so it is evaluated once per compared session; a
            // malformed id throws FormatException on the first comparison.
            SessionView singleSession = sessionList.FirstOrDefault(x => x.id == Guid.Parse(sessionId));

            // A session with Guid.Empty as FK_Location keeps its LocationObj unchanged; an id with
            // no matching location sets it to null.
            if (singleSession.FK_Location != Guid.Empty)
            {
                singleSession.LocationObj = locationList.FirstOrDefault(x => x.id == singleSession.FK_Location);
            }

            if (singleSession.FK_Speaker.Count > 0)
            {
                foreach (Guid speakerId in singleSession.FK_Speaker)
                {
                    if ((speakerId != Guid.Empty))
                    {
                        // FirstOrDefault adds null when a speaker id has no match in speakerList;
                        // the FindAll below drops those entries.
                        singleSession.Speakers.Add(speakerList.FirstOrDefault(x => x.id == speakerId));
                    }
                }
                // Example: FK_Speaker [A, Guid.Empty, B] with only A known adds A, skips Empty,
                // adds null for B, and the filter leaves [A].
                singleSession.Speakers = singleSession.Speakers.FindAll(obj => obj != null);
            }

            dataReadyHeandler(singleSession);
        }

        /// <summary>
        /// Same lookup as GetSingleSession, but it also loads the event's documents and appends to
        /// the session's Documents those whose SessionId equals the session id.
        /// </summary>
        public async Task GetSession(Func<SessionView, bool> dataReadyHeandler, string sessionId,
            EventView Event, RessourceManager manager)
        {
            SessionAccess sessionAccess = await Access.Create<SessionAccess>(_connectionToSql);
            List<DocumentView> documentList = await _documentManager.GetDocumentListWithoutHandler(manager, Event);
            List<SessionView> sessionList = await sessionAccess.GetSessionListWithoutNull(Event, false);
            List<UserView> speakerList = await _speakerManager.GetSpeakerListWithoutHandler(Event, manager);
            List<LocationView> locationList = await _locationManager.GetLocationListWithouthandler(Event);


            SessionView singleSession = sessionList.FirstOrDefault(x => x.id == Guid.Parse(sessionId));

            if (singleSession.FK_Location != Guid.Empty)
            {
                singleSession.LocationObj = locationList.FirstOrDefault(x => x.id == singleSession.FK_Location);
            }

            foreach (DocumentView document in documentList)
            {
                // The Guid.Empty test excludes documents that are not tied to any session.
                if (document.SessionId != Guid.Empty && document.SessionId == singleSession.id)
                {
                    singleSession.Documents.Add(document);
                }
            }

            if (singleSession.FK_Speaker.Count > 0)
            {
                foreach (Guid speakerId in singleSession.FK_Speaker)
                {
                    if ((speakerId != Guid.Empty))
                    {
                        singleSession.Speakers.Add(speakerList.FirstOrDefault(x => x.id == speakerId));
                    }
                }
                singleSession.Speakers = singleSession.Speakers.FindAll(obj => obj != null);
            }

            dataReadyHeandler(singleSession);
        }

        /// <summary>
        /// Stamps the session with the current UTC time, saves it locally, then tries to sync it to
        /// the server. A null session or event returns without writing anything.
        /// </summary>
        public async Task UpdateSession(SessionView session, EventView eventView)
        {
            if (session == null)
            {
                return;
            }

            if (eventView == null)
            {
                return;
            }

            // ApplyMyAgendaUpdates compares this timestamp against the server's to decide whose
            // IsInMyAgenda value wins, so it must be set before the local save.
            session.MyAgendaTimestamp = DateTime.UtcNow;

            SessionAccess sessionAccess = await Access.Create<SessionAccess>(_connectionToSql);
            await sessionAccess.Update(session);

            // Sync errors are swallowed; the local row written above stays updated even when the
            // server call fails.
            try
            {
                await sessionAccess.SyncToWebAPI(session, eventView);
            }
            catch (Exception)
            {
                //ignored
            }
        }

        /// <summary>
        /// Deletes from the local store every session returned for the event by
        /// GetSessionListWithoutNull with false.
        /// </summary>
        public async Task DeleteSessionList(EventView eventView)
        {
            SessionAccess sessionAccess = await Access.Create<SessionAccess>(_connectionToSql);
            List<SessionView> sessionListForDelete = await sessionAccess.GetSessionListWithoutNull(eventView, false);
            await sessionAccess.DeleteSessionList(sessionListForDelete);
        }

        /// <summary>
        /// This is the only call in this class that passes true to GetSessionListWithoutNull; the
        /// session list is returned without attaching locations, speakers or documents.
        /// </summary>
        public async Task<List<SessionView>> GetSessionListForInitialDownload(EventView Event)
        {
            SessionAccess sessionAccess = await Access.Create<SessionAccess>(_connectionToSql);
            return await sessionAccess.GetSessionListWithoutNull(Event, true);
        }

        /// <summary>
        /// Loads documents, sessions, speakers and locations for the event and enriches every
        /// session in place before returning the list. A null or empty session list is returned
        /// unchanged.
        /// </summary>
        public async Task<List<SessionView>> GetSessionListTaskAsync(RessourceManager manager, EventView Event)
        {
            var stopWatch = new Stopwatch();
            stopWatch.Start();
            SessionAccess sessionAccess = await Access.Create<SessionAccess>(_connectionToSql);
            List<DocumentView> documentList = await _documentManager.GetDocumentListWithoutHandler(manager, Event);
            List<SessionView> sessionList = await sessionAccess.GetSessionListWithoutNull(Event, false);
            List<UserView> speakerList = await _speakerManager.GetSpeakerListWithoutHandler(Event, manager);
            List<LocationView> locationList = await _locationManager.GetLocationListWithouthandler(Event);
            stopWatch.Stop();

            if (sessionList != null)
            {
                if (sessionList.Count > 0)
                {
                    foreach (SessionView session in sessionList)
                    {
                        if (session.FK_Location != Guid.Empty)
                        {
                            session.LocationObj = locationList.FirstOrDefault(x => x.id == session.FK_Location);
                        }
                        // Documents is replaced, not appended to. When the event has no documents
                        // at all, each session keeps whatever Documents list it already had.
                        if (documentList.Any())
                        {
                            session.Documents = documentList.Where(x => x.SessionId == session.id).ToList();
                        }

                        if (session.FK_Speaker.Count > 0)
                        {
                            foreach (Guid speakerId in session.FK_Speaker)
                            {
                                if ((speakerId != Guid.Empty))
                                {
                                    session.Speakers.Add(speakerList.FirstOrDefault(x => x.id == speakerId));
                                }
                            }
                            session.Speakers = session.Speakers.FindAll(obj => obj != null);
                        }
                    }
                }
            }
            return sessionList;
        }

        /// <summary>
        /// Splits updates into create/update and delete entries, applies the deletes to local rows,
        /// then replaces local rows with server rows for the create/update entries. Entries with
        /// any other CRUD value are neither applied nor marked finished. An empty list returns
        /// before any store access.
        /// </summary>
        internal async Task ApplyUpdates(EventView eventView, List<Update> updates)
        {
            if (updates.Count == 0)
            {
                return;
            }
            var sessionAccess = await Access.Create<SessionAccess>(_connectionToSql);

            List<Update> updateOrCreateCRUD = updates.FindAll(update => update.CRUD == CRUD.create || update.CRUD == CRUD.update);
            List<Update> deleteCRUD = updates.FindAll(update => update.CRUD == CRUD.delete);

            if (deleteCRUD.Count > 0)
            {
                // Matching compares EnitiyId with Guid.ToString(), the lowercase hyphenated form,
                // so an id written in another format matches no row.
                List<SessionView> forDeleteList = (await sessionAccess.GetSessionListWithoutNull(eventView, false))
                    .FindAll(x => deleteCRUD.Any(y => y.EnitiyId == x.id.ToString()));
                await sessionAccess.DeleteSessionList(forDeleteList);
                // Every delete entry is marked finished, even one whose session was not found
                // locally.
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
                List<SessionView> listFromOffline = await sessionAccess.GetSessionListWithoutNull(eventView, false);
                List<SessionView> listFromOnline = await sessionAccess.CallWebAPI(eventView);

                // FindAll copies references, so these are the same objects as in listFromOnline
                // and receive the agenda flag copied in the loop below.
                List<SessionView> listFromOnlineWhichIsInTheUpdateList = listFromOnline.FindAll(x => updateOrCreateCRUD.Any(y => x.id.ToString() == y.EnitiyId));

                // Copies the local IsInMyAgenda onto each server session that also exists locally,
                // so the server row written below does not overwrite the user's agenda choice.
                for (int i = 0; i < listFromOnline.Count; i++)
                {
                    SessionView offlinesession = listFromOffline.Find(obj => obj.id == listFromOnline[i].id);
                    if (offlinesession != null)
                    {
                        listFromOnline[i].IsInMyAgenda = offlinesession.IsInMyAgenda;
                    }
                }
                foreach (var update in updates)
                {
                    if (updateOrCreateCRUD.Contains(update))
                    {
                        update.UpdateIsFinished = true;
                    }
                }
                // Only server sessions named by a create/update entry are written; other server
                // sessions are ignored here.
                await sessionAccess.InsertOrReplace(eventView, listFromOnlineWhichIsInTheUpdateList);
            }

        }

        /// <summary>
        /// Merges the agenda flag for each updated session between the local copy and the server
        /// copy, then writes the merged server rows locally. The local flag wins only when its
        /// MyAgendaTimestamp is strictly newer and the entry is not a delete. Example: local true
        /// at 10:05 and server false at 10:00 for an update entry store true; for a delete entry,
        /// or with equal timestamps, the server's false is kept.
        /// </summary>
        internal async Task ApplyMyAgendaUpdates(EventView eventView, List<Update> updates)
        {
            if (updates.Count == 0)
            {
                return;
            }
            var sessionAccess = await Access.Create<SessionAccess>(_connectionToSql);

            List<SessionView> listFromOffline = await sessionAccess.GetSessionListWithoutNull(eventView, false);
            List<SessionView> listFromOnline = await sessionAccess.CallWebAPI(eventView);

            List<SessionView> mergedlist = new List<SessionView>();

            for (int i = 0; i < updates.Count; i++)
            {
                SessionView offlinesession = listFromOffline.Find(obj => obj.id.ToString() == updates[i].EnitiyId);
                SessionView onlinesession = listFromOnline.Find(obj => obj.id.ToString() == updates[i].EnitiyId);

                // Updates for sessions with no local or server row are skipped and stay unfinished.
                if (offlinesession != null && onlinesession != null)
                {
                    if (offlinesession.MyAgendaTimestamp > onlinesession.MyAgendaTimestamp && updates[i].CRUD != CRUD.delete)
                    {
                        onlinesession.IsInMyAgenda = offlinesession.IsInMyAgenda;
                    }
                    mergedlist.Add(onlinesession);
                    updates[i].UpdateIsFinished = true;
                }
            }
            await sessionAccess.InsertOrReplace(eventView, mergedlist);
        }



        /// <summary>
        /// Older update path that distinguishes update from create among CRUD.update entries by
        /// whether EnitiyId parses to Guid.Empty; entries with CRUD.create are not selected by
        /// either filter. Because &amp;&amp; short-circuits, Guid.Parse runs only on CRUD.update
        /// entries and throws there on an id that is not a Guid.
        /// </summary>
        [Obsolete("Was part of the old update process.")]
        public async Task UpdateSession(Func<bool, bool> receiver, RessourceManager manager, EventView eventView, List<Update> updates)
        {
            SessionAccess sessionAccess = await Access.Create<SessionAccess>(_connectionToSql);

            List<Update> listofUpdateCrud = updates.FindAll(x => x.CRUD == CRUD.update && Guid.Parse(x.EnitiyId) != Guid.Empty);
            List<Update> listofCreateCrud = updates.FindAll(x => x.CRUD == CRUD.update && Guid.Parse(x.EnitiyId) == Guid.Empty);
            List<Update> listofDeleteCrud = updates.FindAll(x => x.CRUD == CRUD.delete);

            if (listofUpdateCrud.Any() || listofCreateCrud.Any())
            {
                List<SessionView> listFromOnline = await sessionAccess.CallWebAPI(eventView);
                List<SessionView> listFromOffline = await sessionAccess.GetSessionListWithoutNull(eventView, false);
                // Server sessions missing locally, so new sessions get inserted.
                List<SessionView> newOnServer = listFromOnline.Where(x => listFromOffline.All(y => y.id != x.id)).ToList();

                // Server sessions whose id matches an update entry; these overwrite their local
                // rows along with the new sessions.
                List<SessionView> listFromOnlineWhichIsInTheUpdateList = listFromOnline.Where(x => listofUpdateCrud.Any(y => y.EnitiyId.Equals(x.id.ToString()))).ToList();
                // This is the same list object as newOnServer, not a copy, so AddRange
                // extends both.
                List<SessionView> mergedSessionView = newOnServer;
                mergedSessionView.AddRange(listFromOnlineWhichIsInTheUpdateList);
                await sessionAccess.InsertOrReplace(eventView, mergedSessionView);
            }

            if (listofDeleteCrud.Any())
            {
                // Removes local sessions whose id matches a delete entry.
                List<SessionView> listForDelete = (await sessionAccess.GetSessionListWithoutNull(eventView, false)).Where(x => listofDeleteCrud.Any(y => y.EnitiyId.Equals(x.id.ToString()))).ToList();
                await sessionAccess.DeleteSessionList(listForDelete);
            }
            // receiver is called with true once both phases finish; its return value is ignored.
            receiver(true);
        }
    }
}
