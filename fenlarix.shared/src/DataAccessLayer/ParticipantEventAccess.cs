/*
 * Maintains the person-to-event relation rows in the local store and uses them to filter people by
 * event. Each method loads every stored relation through the parameterless
 * GetParticipantEventRelationsList, which turns null into an empty list, and filters in memory;
 * the overloads narrow that list by event or by person. Writes update the SortNumber of a relation
 * already present for a person and event pair, and otherwise add a new row. Participant lists come
 * back sorted by SortNumber descending, then by LastName.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using fenlarix.shared.Entities;

namespace fenlarix.shared.DataAccessLayer
{
    public class ParticipantEventAccess : Access
    {
        public async Task<List<PersonView>> FilterAndSortParticipantsForEvent(EventView eventView, List<PersonView> participants)
        {
            List<PersonEventView> relations = await GetParticipantEventRelationsList(eventView);
            // Person ids of the event's relations go into a set so each participant check is a
            // constant-time lookup.
            HashSet<Guid> participantIds = new HashSet<Guid>();
            for (int i = 0; i < relations.Count; i++)
            {
                participantIds.Add(relations[i].FK_PersonId);
            }
            // Participants with no relation to the event are dropped; a null participants list
            // throws here.
            participants = participants.FindAll(participant => participantIds.Contains(participant.id));

            // The person's own SortNumber is used, not the relation's: 5 comes before 2, and equal
            // numbers are ordered by LastName.
            participants = participants
                .OrderByDescending(participant => participant.SortNumber)
                .ThenBy(participant => participant.LastName)
                .ToList();

            return participants;
        }

        public async Task<List<PersonView>> FilterAndSortParticipantsForEvents(List<EventView> eventViews, List<PersonView> participants)
        {
            List<PersonEventView> relations = await GetParticipantEventRelationsList();
            // Drops relations whose event is not among eventViews, so a person linked to any of
            // the given events is kept; each relation scans the whole event list.
            relations.RemoveAll(obj => eventViews.FirstOrDefault(eventView => eventView.id == obj.FK_EventId) == null);
            HashSet<Guid> participantIds = new HashSet<Guid>();
            for (int i = 0; i < relations.Count; i++)
            {
                participantIds.Add(relations[i].FK_PersonId);
            }
            participants = participants.FindAll(participant => participantIds.Contains(participant.id));
            participants = participants
                .OrderByDescending(participant => participant.SortNumber)
                .ThenBy(participant => participant.LastName)
                .ToList();

            return participants;
        }

        public async Task<HashSet<Guid>> GetEventIdsForParticipant(PersonView personView)
        {
            // The set collapses duplicate event ids if a person has several rows for one event.
            List<PersonEventView> relations = await GetParticipantEventRelationsList(personView);
            HashSet<Guid> eventIds = new HashSet<Guid>();
            for (int i = 0; i < relations.Count; i++)
            {
                eventIds.Add(relations[i].FK_EventId);
            }

            return eventIds;
        }

        public async Task<Dictionary<PersonView, HashSet<Guid>>> GetEventIdsForParticipants(List<PersonView> participants)
        {
            Dictionary<PersonView, HashSet<Guid>> eventIds = new Dictionary<PersonView, HashSet<Guid>>();
            if (participants == null)
                return eventIds;

            // Relations are loaded once and scanned for each participant; every participant gets
            // an entry, with an empty set when it has no relations.
            List<PersonEventView> allRelations = await GetParticipantEventRelationsList();
            for (int i = 0; i < participants.Count; i++)
            {
                HashSet<Guid> eventidsForPerson = new HashSet<Guid>();
                for (int j = 0; j < allRelations.Count; j++)
                {
                    if (allRelations[j].FK_PersonId == participants[i].id)
                    {
                        eventidsForPerson.Add(allRelations[j].FK_EventId);
                    }
                }

                // Dictionary.Add throws ArgumentException if the same PersonView key is given
                // twice.
                eventIds.Add(participants[i], eventidsForPerson);
            }

            return eventIds;
        }

        public async Task InsertOrReplaceRelation(PersonView personView, EventView eventView, int sortNumber)
        {
            // A null person or event is ignored and nothing is written.
            if (personView == null || eventView == null)
                return;

            List<PersonEventView> relations = await GetParticipantEventRelationsList();
            // Only the first matching relation is updated before returning; with no match, a new
            // relation with this sort number is added below.
            foreach (PersonEventView relation in relations)
            {
                if (relation.FK_PersonId == personView.id && relation.FK_EventId == eventView.id)
                {
                    relation.SortNumber = sortNumber;
                    await _sqLiteImplementation.InsertOrReplaceSingleInstance(relation);
                    return;
                }
            }

            PersonEventView entity = new PersonEventView();
            entity.FK_PersonId = personView.id;
            entity.FK_EventId = eventView.id;
            entity.SortNumber = sortNumber;
            await _sqLiteImplementation.InsertOrReplaceSingleInstance(entity);
        }

        public async Task InsertOrReplace(EventView eventView, List<PersonView> personViews)
        {
            // Nothing is written for a null or empty list or a null event.
            if (personViews == null || personViews.Count == 0 || eventView == null)
                return;

            List<PersonEventView> relations = await GetParticipantEventRelationsList();
            List<PersonEventView> relationsToUpdate = new List<PersonEventView>();

            // done holds indexes into personViews that already have a relation for this event, so
            // the second loop adds rows only for the rest. Example: persons A and B with only A
            // related give done {0}, so only B gets a new row.
            HashSet<int> done = new HashSet<int>();
            foreach (PersonEventView relation in relations)
            {
                for (int i = 0; i < personViews.Count; i++)
                {
                    if (relation.FK_PersonId == personViews[i].id && relation.FK_EventId == eventView.id)
                    {
                        // The relation takes the person's current SortNumber, and every matching
                        // relation for one person is updated.
                        relation.SortNumber = personViews[i].SortNumber;
                        relationsToUpdate.Add(relation);
                        done.Add(i);
                    }
                }
            }

            for (int i = 0; i < personViews.Count; i++)
            {
                if (!done.Contains(i))
                {
                    PersonEventView entity = new PersonEventView();
                    entity.FK_PersonId = personViews[i].id;
                    entity.FK_EventId = eventView.id;
                    entity.SortNumber = personViews[i].SortNumber;
                    relationsToUpdate.Add(entity);
                }
            }

            // Updated and new rows are written together in one call.
            await _sqLiteImplementation.InsertOrReplaceAllWithChildren(relationsToUpdate);

        }

        public async Task DeleteRelation(PersonView personView, EventView eventView)
        {
            // Only the first relation for the pair is deleted; with no match nothing happens.
            List<PersonEventView> relations = await GetParticipantEventRelationsList();
            foreach (PersonEventView relation in relations)
            {
                if (relation.FK_PersonId == personView.id && relation.FK_EventId == eventView.id)
                {
                    await _sqLiteImplementation.DeleteSingleObject(relation);
                    return;
                }
            }
        }

        public async Task DeleteRelationsForParticipant(PersonView personView)
        {
            List<PersonEventView> relations = await GetParticipantEventRelationsList();
            List<PersonEventView> relationsToDelete = new List<PersonEventView>();
            foreach (PersonEventView relation in relations)
            {
                if (relation.FK_PersonId == personView.id)
                {
                    relationsToDelete.Add(relation);
                }
            }
            // The store is called only when something matched.
            if (relationsToDelete.Count > 0)
            {
                await _sqLiteImplementation.DeleteListOfData(relationsToDelete);
            }
        }

        public async Task DeleteRelationsForEvent(EventView eventView)
        {
            List<PersonEventView> relations = await GetParticipantEventRelationsList();
            List<PersonEventView> relationsToDelete = new List<PersonEventView>();
            foreach (PersonEventView relation in relations)
            {
                // Same as DeleteRelationsForParticipant but matching on the event id.
                if (relation.FK_EventId == eventView.id)
                {
                    relationsToDelete.Add(relation);
                }
            }
            if (relationsToDelete.Count > 0)
            {
                await _sqLiteImplementation.DeleteListOfData(relationsToDelete);
            }
        }

        public async Task DeleteRelations(EventView eventView, List<PersonView> personViews)
        {
            List<PersonEventView> relations = await GetParticipantEventRelationsList();
            List<PersonEventView> relationsToDelete = new List<PersonEventView>();
            // Each relation is checked against every person, so a person listed twice in
            // personViews adds the same relation twice.
            foreach (PersonEventView relation in relations)
            {
                for (int i = 0; i < personViews.Count; i++)
                {
                    if (relation.FK_PersonId == personViews[i].id && relation.FK_EventId == eventView.id)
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


        #region helper  

        private async Task<List<PersonEventView>> GetParticipantEventRelationsList()
        {
            List<PersonEventView> dataList = await _sqLiteImplementation.GetAllData<PersonEventView>();
            if (dataList == null)
            {
                return new List<PersonEventView>();
            }
            else
            {
                return dataList;
            }
        }

        private async Task<List<PersonEventView>> GetParticipantEventRelationsList(EventView eventView)
        {
            // Filters the full list by event id; the person overload below does the same by person
            // id.
            return (await GetParticipantEventRelationsList()).Where(x => x.FK_EventId == eventView.id).ToList();
        }

        private async Task<List<PersonEventView>> GetParticipantEventRelationsList(PersonView personView)
        {
            return (await GetParticipantEventRelationsList()).Where(x => x.FK_PersonId == personView.id).ToList();
        }

        #endregion

    }
}
