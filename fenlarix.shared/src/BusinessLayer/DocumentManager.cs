/*
 * Keeps an event's documents in the local SQLite store in step with the server and hands them out
 * with their session and speaker objects attached. Each method creates its accessor from the
 * shared connection through Access.Create, loads whole lists for the event, and links records in
 * memory by Guid. ApplyUpdates sorts change records into deletes and creates or updates. Deletes
 * are matched against local rows, while creates and updates are fetched from the web API and
 * inserted or replaced. Each handled record is then flagged as finished.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SQLite.Net.Async;
using fenlarix.shared.Entities;

#endregion

using fenlarix.shared.DataAccessLayer;

namespace fenlarix.shared.BusinessLayer
{
    public class DocumentManager
    {
        #region Variables

        private readonly SQLiteAsyncConnection _connectionToSql;
        /// <summary>
        /// Built in the constructor over the same connection, so speaker lookups read the same
        /// database as the document lookups.
        /// </summary>
        private readonly SpeakerManager _speakerManager;

        #endregion

        #region Constructors

        public DocumentManager(SQLiteAsyncConnection conn)
        {
            _connectionToSql = conn;
            _speakerManager = new SpeakerManager(conn);
        }

        #endregion

        #region Documents

        /// <summary>
        /// A document whose SessionId or SpeakerId is Guid.Empty keeps its object as loaded. A
        /// non-empty id with no match sets the object to null through FirstOrDefault.
        /// </summary>
        public async Task<List<DocumentView>> GetDocumentList(RessourceManager manager, EventView Event)
        {
            var docAccess = await Access.Create<DocumentAccess>(_connectionToSql);
            var listOfDocuments = await docAccess.GetDocumentListWithOutNull(Event, false);
            var speakerList = await _speakerManager.GetSpeakerListWithoutHandler(Event, manager);
            var sessionAccess = await Access.Create<SessionAccess>(_connectionToSql);
            var sessionList = await sessionAccess.GetSessionListWithoutNull(Event, false);

            foreach (var doc in listOfDocuments)
            {
                if (doc.SessionId != Guid.Empty)
                {
                    doc.SessionObj = sessionList.FirstOrDefault(x => x.id == doc.SessionId);                        
                }

                if (doc.SpeakerId != Guid.Empty)
                {                    
                    doc.SpeakerObj = speakerList.FirstOrDefault(s => s.id == doc.SpeakerId);
                }
            }

            return listOfDocuments;
        }

        /// <summary>
        /// Returns the raw documents with nothing linked, and passes true as the second argument
        /// where the other methods pass false.
        /// </summary>
        public async Task<List<DocumentView>> GetDocumentListForInitialDownload(EventView Event)
        {
            var docAccess = await Access.Create<DocumentAccess>(_connectionToSql);
            var listOfDocuments = await docAccess.GetDocumentListWithOutNull(Event, true);
            return listOfDocuments;
        }

        /// <summary>
        /// Unlike GetDocumentList, the speaker comes from the linked session rather than from the
        /// document's own SpeakerId. Documents with no session id, or whose session is not found,
        /// keep SpeakerObj as loaded.
        /// </summary>
        public async Task<List<DocumentView>> GetDocumentListWithoutHandler(RessourceManager manager,
                                                                            EventView Event)
        {
            var docAccess = await Access.Create<DocumentAccess>(_connectionToSql);
            var sessionAccess = await Access.Create<SessionAccess>(_connectionToSql);
            var speakerList = await _speakerManager.GetSpeakerListWithoutHandler(Event, manager);
            var sessionList = await sessionAccess.GetSessionListWithoutNull(Event, false);
            var listOfDocuments = await docAccess.GetDocumentListWithOutNull(Event, false);

            if (listOfDocuments.Any())
            {
                foreach (var doc in listOfDocuments)
                {
                    if (doc.SessionId != Guid.Empty)
                    {
                        doc.SessionObj = sessionList.FirstOrDefault(x => x.id == doc.SessionId);

                        if (doc.SessionObj != null)
                        {
                            // Speakers is cleared first, so a session shared by several documents
                            // is filled only once.
                            doc.SessionObj.Speakers.Clear();
                            // Each FK_Speaker id is looked up, and an unknown id adds a null. For
                            // example, [A, X, B] with X unknown gives [A, null, B], which the next
                            // filter reduces to [A, B].
                            foreach (var id in doc.SessionObj.FK_Speaker)
                            {
                                doc.SessionObj.Speakers.Add(speakerList.FirstOrDefault(x => x.id == id));
                            }

                            doc.SessionObj.Speakers = doc.SessionObj.Speakers.FindAll(arg => arg != null);
                            // Takes the first resolved speaker, A in the example above. If none
                            // resolve, SpeakerObj is overwritten with null.
                            doc.SpeakerObj = doc.SessionObj.Speakers.FirstOrDefault();
                        }
                    }
                }
            }

            return listOfDocuments;
        }

        /// <summary>
        /// Deletes every stored document of the event, loaded with the same false flag used by the
        /// list methods.
        /// </summary>
        public async Task DeleteDocumentList(EventView eventView)
        {
            var docAccess = await Access.Create<DocumentAccess>(_connectionToSql);
            var listOfDocuments = await docAccess.GetDocumentListWithOutNull(eventView, false);
            await docAccess.DeleteDocumentList(listOfDocuments);
        }

        /// <summary>
        /// An empty list returns before any accessor is created. Records whose CRUD is neither
        /// create, update nor delete are left untouched and not flagged.
        /// </summary>
        public async Task ApplyUpdates(EventView eventView, List<Update> updates)
        {
            if (updates.Count == 0)
                return;

            var docAccess = await Access.Create<DocumentAccess>(_connectionToSql);

            var updateOrCreateCRUD =
                updates.FindAll(update => update.CRUD == CRUD.create || update.CRUD == CRUD.update);

            var deleteCRUD = updates.FindAll(update => update.CRUD == CRUD.delete);

            if (deleteCRUD.Count > 0)
            {
                // Matching compares EnitiyId with the Guid's default string form, which is
                // lowercase and hyphenated, so an id written in another case or format matches
                // nothing.
                var toDelete =
                    (await docAccess.GetDocumentListWithOutNull(eventView, false)).FindAll(
                        x => deleteCRUD.Any(y => y.EnitiyId == x.id.ToString()));
                await docAccess.DeleteDocumentList(toDelete);

                // Every delete record is flagged, including one that matched no local document.
                foreach (var u in updates)
                {
                    if (deleteCRUD.Contains(u))
                    {
                        u.UpdateIsFinished = true;
                    }
                }
            }

            if (updateOrCreateCRUD.Count > 0)
            {
                // The web API returns the event's whole document list, which is then cut down to
                // the ids named in create or update records. An id the API does not return is
                // still flagged below.
                var toSync =
                    (await docAccess.CallWebAPI(eventView)).FindAll(x => updateOrCreateCRUD.Any(y => x.id.ToString() == y.EnitiyId));

                // The flags are set before InsertOrReplace is awaited, so they are already true if
                // that call throws.
                foreach (var u in updates)
                {
                    if (updateOrCreateCRUD.Contains(u))
                    {
                        u.UpdateIsFinished = true;
                    }
                }

                await docAccess.InsertOrReplace(eventView, toSync);
            }
        }

        [Obsolete("Was part of the old update process.")]
        public async Task UpdateDocument(Func<bool, bool> receiver, RessourceManager manager, EventView eventView,
                                         List<Update> updates)
        {
            var docAccess = await Access.Create<DocumentAccess>(_connectionToSql);
            // Guid.Parse throws FormatException on an EnitiyId that is not a Guid. Both this
            // filter and the next select CRUD.update only, split by whether the id is empty.
            var listofUpdateCrud =
                updates.FindAll(x => x.CRUD == CRUD.update && Guid.Parse(x.EnitiyId) != Guid.Empty);
            var listofNewCRUD =
                updates.FindAll(x => x.CRUD == CRUD.update && Guid.Parse(x.EnitiyId) == Guid.Empty);
            var listofDeleteCrud = updates.FindAll(x => x.CRUD == CRUD.delete);

            if (listofUpdateCrud.Any() || listofNewCRUD.Any())
            {
                var listFromOnline = await docAccess.CallWebAPI(eventView);
                var listFromOffline = await docAccess.GetDocumentListWithOutNull(eventView, false);
                // New means present online but absent locally, whether or not any update record
                // names the document.
                var listNew = listFromOnline.Where(x => listFromOffline.All(y => y.id != x.id)).ToList();
                var listtoUpdate =
                    listFromOnline.Where(x => listofUpdateCrud.Any(y => y.EnitiyId.Equals(x.id.ToString()))).
                                   ToList();
                // finalInsert is the same list object as listNew, so AddRange appends the named
                // updates to that list.
                var finalInsert = listNew;
                finalInsert.AddRange(listtoUpdate);
                await docAccess.InsertOrReplace(eventView, finalInsert);
            }

            if (listofDeleteCrud.Any())
            {
                var listOfDelete =
                    (await docAccess.GetDocumentListWithOutNull(eventView, false)).
                        Where(x => listofDeleteCrud.Any(y => y.EnitiyId.Equals(x.id.ToString()))).ToList();

                await docAccess.DeleteDocumentList(listOfDelete);
            }

            // Runs after both phases, and the callback's return value is ignored.
            receiver.Invoke(true);
        }

        #endregion
    }
}
