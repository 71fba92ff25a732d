/*
 * Manages the links between speakers and events, stored as UserEventView rows through
 * _sqLiteImplementation, which this class inherits from Access. Every public method starts by
 * loading the whole relation table through GetSpeakerEventRelationsList and then matches rows in
 * memory on FK_UserId and FK_EventId. It then returns users or event ids, or writes or deletes
 * rows through the store. The class keeps no state of its own, so every call works on a fresh read
 * of the table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using fenlarix.shared.Entities;

namespace fenlarix.shared.DataAccessLayer
{
    public class SpeakerEventAccess : Access
    {
        /// <summary>
        /// Keeps only users linked to the event, highest SortNumber first and then by last name;
        /// users absent from userViews are dropped even if linked.
        /// </summary>
        public async Task<List<UserView>> FilterAndSortSpeakersForEvent(EventView eventView, List<UserView> userViews)
        {
            // The overload taking an EventView has already narrowed the rows to this event;
            // eventView must be non-null whenever any relation row exists, or the filter throws.
            List<UserEventView> list = await GetSpeakerEventRelationsList(eventView);

            // The set merges repeated rows for one user and makes each membership test in FindAll
            // a hash lookup.
            HashSet<Guid> speakerIds = new HashSet<Guid>();
            for (int i = 0; i < list.Count; i++)
            {
                speakerIds.Add(list[i].FK_UserId);
            }

            // Sorting uses the UserView's own SortNumber, not the SortNumber stored on the
            // relation row. For example, (5, Berg), (5, Adams) and (1, Cole) come out as Adams,
            // Berg, Cole.
            return userViews.FindAll((speaker) => {
                return speakerIds.Contains(speaker.id);
            }).OrderByDescending(speaker => speaker.SortNumber).ThenBy(speaker => speaker.LastName).ToList<UserView>();
        }

        /// <summary>
        /// Works like FilterAndSortSpeakersForEvent but across several events. A speaker linked to
        /// any of them appears once, because ids pass through a set.
        /// </summary>
        public async Task<List<UserView>> FilterAndSortSpeakersForEvents(List<EventView> eventViews, List<UserView> userViews)
        {
            List<UserEventView> list = await GetSpeakerEventRelationsList();
            // Keeps only relations whose event is in eventViews; an empty eventViews list yields
            // no speakers.
            list.RemoveAll((obj) => eventViews.FirstOrDefault((eventView) => { return (eventView.id == obj.FK_EventId); }) == null);

            // The filter above scans eventViews for every relation row, so its cost grows as rows
            // times events.
            HashSet<Guid> speakerIds = new HashSet<Guid>();
            for (int i = 0; i < list.Count; i++)
            {
                speakerIds.Add(list[i].FK_UserId);
            }

            return userViews.FindAll((speaker) => {
                return speakerIds.Contains(speaker.id);
            }).OrderByDescending(speaker => speaker.SortNumber).ThenBy(speaker => speaker.LastName).ToList<UserView>();
        }

        /// <summary>
        /// Returns the distinct event ids linked to the user, or an empty set when there are none.
        /// </summary>
        public async Task<HashSet<Guid>> GetEventIdsForSpeaker(UserView userView)
        {
            List<UserEventView> list = await GetSpeakerEventRelationsList(userView);
            HashSet<Guid> eventIds = new HashSet<Guid>();
            for (int i = 0; i < list.Count; i++)
            {
                eventIds.Add(list[i].FK_EventId);
            }
            return eventIds;
        }

        /// <summary>
        /// Every speaker gets an entry, possibly an empty set; a duplicate UserView in the list
        /// makes Dictionary.Add throw.
        /// </summary>
        public async Task<Dictionary<UserView, HashSet<Guid>>> GetEventIdsForSpeakers(List<UserView> speakers)
        {
            Dictionary<UserView, HashSet<Guid>> eventIds = new Dictionary<UserView, HashSet<Guid>>();
            if (speakers == null)
            {
                return eventIds;
            }

            // The table is read once and then scanned in full for each speaker. For example, 3
            // speakers and 10 rows give 30 comparisons.
            List<UserEventView> list = await GetSpeakerEventRelationsList();
            for (int i = 0; i < speakers.Count; i++)
            {
                HashSet<Guid> speakerEventIds = new HashSet<Guid>();
                for (int j = 0; j < list.Count; j++)
                {
                    // A speaker with no matching rows still reaches the Add below with an empty
                    // set.
                    if (list[j].FK_UserId == speakers[i].id)
                    {
                        speakerEventIds.Add(list[j].FK_EventId);
                    }
                }
                eventIds.Add(speakers[i], speakerEventIds);
            }
            return eventIds;
        }

        /// <summary>
        /// Takes sortNumber from the argument, whereas InsertOrReplaceRelations copies each user's
        /// own SortNumber. Null arguments return quietly without touching the store.
        /// </summary>
        public async Task InsertOrReplaceRelation(UserView userView, EventView eventView, int sortNumber)
        {
            if(userView == null || eventView == null)
            {
                return;
            }
            // Updates the existing row for this user and event if there is one, so the pair stays
            // unique instead of gaining a second row.
            List<UserEventView> currentRelations = await GetSpeakerEventRelationsList();
            foreach(UserEventView ueView in currentRelations)
            {
                // Only the first matching row is updated; any later row for the same pair is left
                // as it is.
                if (ueView.FK_UserId == userView.id && ueView.FK_EventId == eventView.id)
                {
                    ueView.SortNumber = sortNumber;
                    await _sqLiteImplementation.InsertOrReplaceSingleInstance(ueView);
                    return;
                }
            }
            // The new row sets only the two keys and SortNumber; every other field keeps its
            // default.
            UserEventView relation = new UserEventView();
            relation.FK_UserId = userView.id;
            relation.FK_EventId = eventView.id;
            relation.SortNumber = sortNumber;
            await _sqLiteImplementation.InsertOrReplaceSingleInstance(relation);
        }

        /// <summary>
        /// Links every user in userViews to one event and writes all the rows in a single batch.
        /// Null or empty input returns without reading the store.
        /// </summary>
        public async Task InsertOrReplaceRelations(EventView eventView, List<UserView> userViews)
        {
            if(userViews == null || userViews.Count == 0 || eventView == null)
            {
                return;
            }
            List<UserEventView> list = await GetSpeakerEventRelationsList();
            List<UserEventView> relationsToSave = new List<UserEventView>();
            // Holds the indexes in userViews that already have a row, so only the rest get new
            // rows below.
            HashSet<int> existsCheck = new HashSet<int>();
            // Compares every stored row with every listed user. If a user appears twice and
            // already has a row, for example [A, A], that row is queued twice and both indexes 0
            // and 1 are marked.
            foreach (UserEventView ueView in list)
            {
                for (int j = 0; j < userViews.Count; j++)
                {
                    if (ueView.FK_UserId == userViews[j].id && ueView.FK_EventId == eventView.id)
                    {
                        // The relation takes the user's own SortNumber, overwriting what was
                        // stored.
                        ueView.SortNumber = userViews[j].SortNumber;
                        relationsToSave.Add(ueView);
                        existsCheck.Add(j);
                    }
                }
            }
            // Indexes left unmarked are users with no row for this event, so each gets a fresh
            // relation.
            for (int k = 0; k < userViews.Count; k++)
            {
                if (!existsCheck.Contains(k))
                {
                    UserEventView relation = new UserEventView();
                    relation.FK_UserId = userViews[k].id;
                    relation.FK_EventId = eventView.id;
                    relation.SortNumber = userViews[k].SortNumber;
                    relationsToSave.Add(relation);
                }
            }
            // Existing and new rows are written in one call; a user listed twice without a stored
            // row gets two new rows.
            await _sqLiteImplementation.InsertOrReplaceAllWithChildren(relationsToSave);
        }

        /// <summary>
        /// Removes the link between one user and one event. Nothing happens when no row matches.
        /// </summary>
        public async Task DeleteRelation(UserView userView, EventView eventView)
        {
            List<UserEventView> list = await GetSpeakerEventRelationsList();
            foreach (UserEventView ueView in list)
            {
                // Only the first matching row is deleted; with null arguments this throws.
                if (ueView.FK_UserId == userView.id && ueView.FK_EventId == eventView.id)
                {
                    await _sqLiteImplementation.DeleteSingleObject(ueView);
                    return;
                }
            }
        }

        /// <summary>
        /// Removes every link the user has, across all events. A null userView throws once any row
        /// exists.
        /// </summary>
        public async Task DeleteRelationsForSpeaker(UserView userView)
        {
            List<UserEventView> relations = await GetSpeakerEventRelationsList();
            List<UserEventView> entriesForSpeaker = new List<UserEventView>();
            foreach (UserEventView relation in relations)
            {
                if (relation.FK_UserId == userView.id)
                {
                    entriesForSpeaker.Add(relation);
                }
            }
            // The store is skipped when nothing matches.
            if (entriesForSpeaker.Count > 0)
            {
                await _sqLiteImplementation.DeleteListOfData(entriesForSpeaker);
            }
        }

        /// <summary>
        /// Does the same as DeleteRelationsForSpeaker but selects rows by event, removing every
        /// speaker link to it.
        /// </summary>
        public async Task DeleteRelationsForEvent(EventView eventView)
        {
            List<UserEventView> relations = await GetSpeakerEventRelationsList();
            List<UserEventView> entriesForEvent = new List<UserEventView>();
            foreach (UserEventView speakerEventView in relations)
            {
                if (speakerEventView.FK_EventId == eventView.id)
                {
                    entriesForEvent.Add(speakerEventView);
                }
            }
            if (entriesForEvent.Count > 0)
            {
                await _sqLiteImplementation.DeleteListOfData(entriesForEvent);
            }
        }

        /// <summary>
        /// Deletes the rows of this event whose user is listed. A user listed twice puts the same
        /// row in the delete list twice.
        /// </summary>
        public async Task DeleteRelations(EventView eventView, List<UserView> userViews)
        {

            List<UserEventView> list = await GetSpeakerEventRelationsList();
            List<UserEventView> relationsToDelete = new List<UserEventView>();
            foreach (UserEventView relation in list)
            {
                // Cost grows as rows times users, and null arguments throw once any row exists.
                for (int j = 0; j < userViews.Count; j++)
                {
                    if (relation.FK_UserId == userViews[j].id && relation.FK_EventId == eventView.id)
                    {
                        relationsToDelete.Add(relation);
                    }
                }
            }
            if (relationsToDelete.Count > 0)
            {
                await _sqLiteImplementation.DeleteListOfData(relationsToDelete);
            }
        }

        /// <summary>
        /// Each tuple names a user and an event to unlink. A row matching several tuples is queued
        /// once per match.
        /// </summary>
        public async Task DeleteRelations(List<Tuple<UserView, EventView>> relations)
        {
            List<UserEventView> list = await GetSpeakerEventRelationsList();
            List<UserEventView> relationsToDelete = new List<UserEventView>();
            foreach (UserEventView relation in list)
            {
                for (int j = 0; j < relations.Count; j++)
                {
                    // A tuple whose Item1 or Item2 is null throws here, once any row exists.
                    if (relation.FK_UserId == relations[j].Item1.id && relation.FK_EventId == relations[j].Item2.id)
                    {
                        relationsToDelete.Add(relation);
                    }
                }
            }
            if (relationsToDelete.Count > 0)
            {
                await _sqLiteImplementation.DeleteListOfData(relationsToDelete);
            }
        }

        /// <summary>
        /// A null result from the store is turned into an empty list, so callers can iterate
        /// without checks.
        /// </summary>
        private async Task<List<UserEventView>> GetSpeakerEventRelationsList()
        {
            // Loads every relation row on each call; all filtering by user or event then happens
            // in memory.
            List<UserEventView> userEvents = await _sqLiteImplementation.GetAllData<UserEventView>();
            if (userEvents == null)
            {
                return new List<UserEventView>();
            }
            return userEvents;
        }

        /// <summary>
        /// Narrows the full table to one event's rows; a null eventView throws only when rows
        /// exist.
        /// </summary>
        private async Task<List<UserEventView>> GetSpeakerEventRelationsList(EventView eventView)
        {
            return (await GetSpeakerEventRelationsList()).Where(x => x.FK_EventId == eventView.id).ToList();
        }

        /// <summary>
        /// Narrows the full table to one user's rows, following the same rule for null input as the
        /// event overload.
        /// </summary>
        private async Task<List<UserEventView>> GetSpeakerEventRelationsList(UserView userView)
        {
            return (await GetSpeakerEventRelationsList()).Where(x => x.FK_UserId == userView.id).ToList();
        }
    }
}
