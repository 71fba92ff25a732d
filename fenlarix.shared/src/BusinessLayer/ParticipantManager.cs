/*
 * ParticipantManager keeps an event's participants in a local SQLite cache in step with a web API.
 * Each call creates fresh ParticipantAccess, ParticipantEventAccess or ChatChannelAccess objects
 * on the shared connection. Reads go straight to ParticipantAccess. Changes are applied in two
 * passes, and ApplyUpdates must run before ApplyImageUpdates. ApplyUpdates removes deleted
 * participants and saves changed ones, marking each Update as finished or image-pending.
 * ApplyImageUpdates reads the saved pictures and downloads them. When participants are deleted,
 * their event relations are removed first, and only participants left with no relation are
 * deleted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using fenlarix.shared.DataAccessLayer;
using fenlarix.shared.Entities;
using SQLite.Net.Async;

namespace fenlarix.shared.BusinessLayer
{
    public class ParticipantManager
    {
        /// <summary>
        /// Connection shared by every access object this manager creates; no access object is kept
        /// between calls.
        /// </summary>
        private readonly SQLiteAsyncConnection _connectionToSql;

        public ParticipantManager(SQLiteAsyncConnection conn)
        {
            _connectionToSql = conn;
        }

        /// <summary>
        /// Get the PersonView List of participants.
        /// </summary>
        /// <param name="manager">The ressource manager for the person to set their image path.</param>
        /// <param name="Event">Id of the event</param>
        /// <param name="goOnline">if true it goes online only.</param>
        /// <param name="progressReport">Reports the progress of image upload/download. Float which is 0..99.999...? % or -1 once its done.</param>
        /// <returns>List holds all persons.</returns>
        public async Task<List<PersonView>> GetParticipantList(RessourceManager manager, EventView Event, bool goOnline = false, Action<float> progressReport = null)
        {
            ParticipantAccess participantAccess = await Access.Create<ParticipantAccess>(_connectionToSql);
            return await participantAccess.GetParticipantListWithoutNull(manager, Event, goOnline, progressReport);
        }

        /// <summary>
        /// Overload for several events at once, with no resource manager, online switch or progress
        /// callback.
        /// </summary>
        public async Task<List<PersonView>> GetParticipantList(List<EventView> eventViews)
        {
            ParticipantAccess participantAccess = await Access.Create<ParticipantAccess>(_connectionToSql);
            return await participantAccess.GetParticipantListWithoutNull(eventViews);
        }

        /// <summary>
        /// Applies all PersonUpdates.
        /// <para>Step 1: Get the ParticipantAccess and separate the updates into update Cruds (with and without EntityId) and delete Cruds.</para>
        /// <para>Step 2: If update Updates exist access the server</para>
        /// <para>     - Get all participants of this event from server and from offline cache</para>
        /// <para>     - Take all PersonViews from the server that are not in the offline cache</para>
        /// <para>     - Take all PersonViews from the server that have an update Update linked to them</para>
        /// <para>     - Combine both lists and insert/replace them in the database</para>
        /// <para>     - For each PersonView with a picture download the image</para>
        /// <para>Step 3: If delete Updates exist delete the matching participants from the offline cache</para>
        /// </summary>
        /// <param name="eventView">EventView which was updated.</param>
        /// <param name="updates">The list of all updated that exists affecting this eventView.</param>
        [Obsolete("Was part of the old update process.")]
        public async Task UpdateParticipant(Func<bool, bool> receiver, RessourceManager manager, EventView eventView, List<Update> updates)
        {
            ParticipantAccess participantAccess = await Access.Create<ParticipantAccess>(_connectionToSql);

            // Guid.Parse throws if EnitiyId is null or not a Guid string, which ends the whole
            // method before anything is saved. Create updates are not selected by any of these
            // three filters.
            var updateOrCreateCRUD = updates.FindAll(update => update.CRUD == CRUD.update && Guid.Parse(update.EnitiyId) != Guid.Empty);
            // Updates with an empty Guid only help trigger the server fetch below; they never pick
            // a person for toUpdate.
            var updateOrCreateCRUDWithoutEntityId = updates.FindAll(update => update.CRUD == CRUD.update && Guid.Parse(update.EnitiyId) == Guid.Empty);
            var deleteCRUD = updates.FindAll(update => update.CRUD == CRUD.delete);

            if (updateOrCreateCRUD.Any() || updateOrCreateCRUDWithoutEntityId.Any())
            {
                List<PersonView> listFromOnline = await participantAccess.CallWebAPI(eventView);
                List<PersonView> listFromOffline =
                    await participantAccess.GetParticipantListWithoutNull(manager, eventView);

                // Keeps server persons whose id is absent from the cache, e.g. online ids {A,B,C}
                // and cached {A} give {B,C}.
                IEnumerable<PersonView> persons =
                    listFromOnline.Where(
                        x => listFromOffline.All(y => y.id != x.id))
                        .ToList();

                // A person who is both new and named by an update ends up in totalList twice, once
                // from each list.
                IEnumerable<PersonView> toUpdate =
                    listFromOnline.Where(
                        x => updateOrCreateCRUD.Any(y => y.EnitiyId.Equals(x.id.ToString())))
                        .ToList();

                var totalList = persons.ToList();
                totalList.AddRange(toUpdate);

                await participantAccess.InsertOrReplace(eventView, totalList);

                // Images are downloaded one after another, only after the data is saved, keyed by
                // event id, type name and person id.
                foreach (PersonView person in totalList)
                {
                    if (!string.IsNullOrEmpty(person.Picture))
                    {
                        await manager.DownloadRessourceTaskAsync(person.Picture, eventView.id.ToString(), typeof(PersonView).Name, person.id.ToString());
                    }

                }
            }

            if (deleteCRUD.Any())
            {
                // Deletes are matched against the cache, so ids that are not cached are ignored.
                List<PersonView> toDeleteChann =
                    (await participantAccess.GetParticipantListWithoutNull(manager, eventView))
                    .Where(x => deleteCRUD.Any(y => y.EnitiyId.Equals(x.id.ToString()))).ToList();

                await participantAccess.DeleteParticipantList(toDeleteChann);
            }

            // The receiver's return value is ignored. It is not called if an earlier await throws.
            receiver(true);
        }

        /// <summary>
        /// For each cached participant of the event, its set of event ids decides the result. With
        /// {E,F} only the relation to E is removed, with {E} both the relation and the participant
        /// go, and with {} only the participant goes. Participants missing from the dictionary are
        /// left untouched.
        /// </summary>
        public async Task DeleteParticipantsForEvent(EventView eventView)
        {
            ParticipantEventAccess participantEventAccess = await Access.Create<ParticipantEventAccess>(_connectionToSql);
            ParticipantAccess participantAccess = await Access.Create<ParticipantAccess>(_connectionToSql);

            List<PersonView> participantList = await participantAccess.GetParticipantListWithoutNull(null, eventView);
            List<PersonView> relationshipsToDelete = new List<PersonView>();
            List<PersonView> participantsToDelete = new List<PersonView>();
            Dictionary<PersonView, HashSet<Guid>> eventIdsForParticipant =
                await participantEventAccess.GetEventIdsForParticipants(participantList);


            for (int i = 0; i < participantList.Count; i++)
            {
                if (eventIdsForParticipant.ContainsKey(participantList[i]))
                {
                    var eventSet = eventIdsForParticipant[participantList[i]];

                    if (eventSet.Contains(eventView.id))
                    {
                        relationshipsToDelete.Add(participantList[i]);
                        if (eventSet.Count == 1)
                        {
                            participantsToDelete.Add(participantList[i]);
                        }
                    }
                    else
                    {
                        if (eventSet.Count == 0)
                            participantsToDelete.Add(participantList[i]);
                    }
                }

            }

            // Relations are removed before participants, so no relation row is left pointing at a
            // deleted participant.
            if (relationshipsToDelete.Count > 0)
            {
                await participantEventAccess.DeleteRelations(eventView, relationshipsToDelete);
            }
            if (participantsToDelete.Count > 0)
            {
                await participantAccess.DeleteParticipantList(participantsToDelete);
            }
        }

        /// <summary>
        /// The result is handed to dataReadyHeandler rather than returned.
        /// </summary>
        public async Task GetParticipant(Func<PersonView, Task> dataReadyHeandler, RessourceManager manager, EventView Event, string ParticipantID, bool forcedownload)
        {
            ParticipantAccess access = await Access.Create<ParticipantAccess>(_connectionToSql);
            await access.GetParticipant(dataReadyHeandler, manager, Event, ParticipantID, forcedownload);
        }

        public async Task SetParticipant(EventView Event, PersonView personToSave)
        {
            ParticipantAccess access = await Access.Create<ParticipantAccess>(_connectionToSql);
            await access.SetParticipant(null, Event, personToSave);
        }

        /// <summary>
        /// Runs one awaited relation lookup per participant and deletes those with none left.
        /// Callers remove the current event's relation first, so that relation no longer counts.
        /// DeleteParticipantList is called even when no participant qualifies.
        /// </summary>
        private async Task DeleteParticipantsWithoutRelations(List<PersonView> participants, ParticipantAccess access, ParticipantEventAccess relationAccess)
        {
            List<PersonView> participantsWithoutRelation = new List<PersonView>();

            for (int i = 0; i < participants.Count; i++)
            {
                if ((await relationAccess.GetEventIdsForParticipant(participants[i])).Count == 0)
                {
                    participantsWithoutRelation.Add(participants[i]);
                }
            }

            await access.DeleteParticipantList(participantsWithoutRelation);
        }

        public async Task ApplyUpdates(EventView eventView, List<Update> updates)
        {
            // An empty list returns before any access object is created or anything is read.
            if (updates.Count == 0) return;

            ParticipantAccess participantAccess = await Access.Create<ParticipantAccess>(_connectionToSql);
            ParticipantEventAccess participantEventAccess = await Access.Create<ParticipantEventAccess>(_connectionToSql);
            ChatChannelAccess chatChannelAccess = await Access.Create<ChatChannelAccess>(_connectionToSql);

            // Channels are loaded up front so that chat-partner names can be patched when a
            // participant's data changes.
            List<ChatChannelView> channelsWithOldData = await chatChannelAccess.GetChannelList();

            // Create and update are handled alike as data changes; updates with any other CRUD
            // value are left untouched.
            var updateOrCreateCRUD = updates.FindAll(update => update.CRUD == CRUD.create || update.CRUD == CRUD.update);
            var deleteCRUD = updates.FindAll(update => update.CRUD == CRUD.delete);

            if (deleteCRUD.Count > 0)
            {

                List<PersonView> participants = await participantAccess.GetParticipantListWithoutNull(null, eventView);
                // Guid.ToString gives lowercase hyphenated text, so an EnitiyId only matches when
                // it is written in that form.
                List<PersonView> participantsToDelete = participants.FindAll(x => deleteCRUD.Any(y => y.EnitiyId == x.id.ToString()));
                await participantEventAccess.DeleteRelations(eventView, participantsToDelete);
                await DeleteParticipantsWithoutRelations(participantsToDelete, participantAccess, participantEventAccess);
                // Every delete update is marked finished, even if its participant was not in the
                // cache.
                foreach (var update in updates)
                {
                    if (deleteCRUD.Contains(update))
                    {
                        update.UpdateIsFinished = true;
                    }
                }
                participantsToDelete = null;
            }


            if (updateOrCreateCRUD.Count > 0)
            {
                // Only persons returned by the server are saved; an update whose id the server
                // does not return saves nothing.
                List<PersonView> listFromOnline = await participantAccess.CallWebAPI(eventView);
                List<PersonView> participantsToUpdate = listFromOnline.FindAll(x => updateOrCreateCRUD.Any(y => x.id.ToString() == y.EnitiyId));
                List<ChatChannelView> channelToReturn = new List<ChatChannelView>();

                // Read before InsertOrReplace, so the picture comparison below still sees the
                // cached values.
                List<PersonView> participantsWithOldData = await participantAccess.GetParticipantListWithoutNull(null, eventView);

                foreach (var update in updates)
                {
                    // Updates already waiting on an image keep their state, so ApplyImageUpdates
                    // can still process them.
                    if (updateOrCreateCRUD.Contains(update) && !update.ImageUpdatePending)
                    {
                        PersonView onlineEntity = listFromOnline.Find(x => x.id.ToString() == update.EnitiyId);
                        if (update.CRUD == CRUD.create)
                        {
                            // A created person needs an image pass only if the server gives it a
                            // non-empty picture.
                            update.ImageUpdatePending = onlineEntity != null && !String.IsNullOrEmpty(onlineEntity.Picture);
                        }
                        else
                        {
                            PersonView offlineEntity = participantsWithOldData.Find(x => x.id.ToString() == update.EnitiyId);

                            // Defaults to no pending image, so an update whose person is missing
                            // online is simply finished.
                            update.ImageUpdatePending = false;
                            if (onlineEntity != null && offlineEntity != null)
                            {

                                string first = onlineEntity.FirstName ?? "";
                                string last = onlineEntity.LastName ?? "";
                                // "Ada" and "Lovelace" give "Ada Lovelace", and "Ada" with a null
                                // last name gives "Ada" with no trailing space. A null first name
                                // with last name "X" gives "X".
                                string onlineName = first + (string.IsNullOrEmpty(last) ? "" : " ") + last;
                                // Only done when the person was already cached. Each channel whose
                                // chat partner is this person gets the new name and is collected
                                // for saving.
                                List<ChatChannelView> channelsToUpdateOldName = channelsWithOldData.FindAll(channel => channel.FK_ChatPartner == onlineEntity.id);
                                for (int i = 0; i < channelsToUpdateOldName.Count; i++)
                                {
                                    channelsToUpdateOldName[i].ChatPartnerName = onlineName;
                                    channelToReturn.Add(channelsToUpdateOldName[i]);
                                }

                                // Cached "a.png" and online "b.png" give true, and an empty online
                                // picture gives false, so removing a picture never starts a
                                // download.
                                update.ImageUpdatePending = !String.IsNullOrEmpty(onlineEntity.Picture) && onlineEntity.Picture != offlineEntity.Picture;
                            }
                            else if (onlineEntity != null && offlineEntity == null)
                            {
                                // A person who is online but not yet cached is treated like a
                                // create.
                                update.ImageUpdatePending = !String.IsNullOrEmpty(onlineEntity.Picture);
                            }
                        }
                        // An update is finished exactly when it has no image left to fetch.
                        update.UpdateIsFinished = !update.ImageUpdatePending;
                    }
                }

                // Participants are saved, then linked to eventView through relations, then the
                // renamed channels are stored.
                await participantAccess.InsertOrReplace(eventView, participantsToUpdate);
                

                await participantEventAccess.InsertOrReplace(eventView, participantsToUpdate);
                await chatChannelAccess.InsertOrReplace(channelToReturn);
                

                participantsToUpdate = null;
                channelToReturn = null;
            }
        }

        public async Task ApplyImageUpdates(EventView eventView, List<Update> updates, RessourceManager manager, Action onNextDownloadStarts)
        {
            if (updates.Count == 0) return;

            // This reads the cache, so it only sees the new pictures after ApplyUpdates has saved
            // them.
            List<PersonView> updatedParticipants = await (await Access.Create<ParticipantAccess>(_connectionToSql)).GetParticipantListWithoutNull(null, eventView);

            if (updatedParticipants == null)
                return;

            foreach (var update in updates)
            {
                // Called once per update, including updates that end up with no download.
                onNextDownloadStarts();
                var person = updatedParticipants.Find(x => x.id.ToString() == update.EnitiyId);
                // Stored resources for the person are deleted first, so a removed or changed
                // picture leaves no old file behind.
                if (person != null)
   
                    manager.DeleteRessourcesForEntity(eventView.id.ToString(), typeof(PersonView).Name, person.id.ToString());
                
                // No cached person, or a null or empty picture, finishes the update at once.
                if (person == null || person.Picture == null || person.Picture == "")
                {
                    update.UpdateIsFinished = true;
                }
                else {
                    // The download result decides whether the update is finished; a failed
                    // download leaves it unfinished. The resource is keyed by the update's EventId
                    // and EnitiyId strings.
                    update.UpdateIsFinished = await manager.DownloadRessourceTaskAsync(person.Picture, update.EventId, typeof(PersonView).Name, update.EnitiyId);
                }
            }
        }
    }
}
