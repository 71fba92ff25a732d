/*
 * Keeps an event's speakers in step across three places: the local SQLite store, a web API and a
 * resource manager that holds their pictures. The read methods all defer to
 * SpeakerAccess.GetSpeakerListWithoutNull. ApplyUpdates handles a batch of Update records in two
 * stages: deletes first, then creates and updates fetched online and written locally. During the
 * second stage it also renames the matching chat channels and flags updates whose picture still
 * has to be fetched. ApplyImageUpdates is the separate picture pass, and DeleteSpeakersForEvent
 * detaches a whole event. Each call builds its own access objects from the one shared connection.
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
    public class SpeakerManager
    {
        /// <summary>
        /// Shared by every method; no access object is cached between calls, each one is created
        /// again through Access.Create.
        /// </summary>
        private readonly SQLiteAsyncConnection _connectionToSQLite;

        public SpeakerManager(SQLiteAsyncConnection conn)
        {
            _connectionToSQLite = conn;
        }

        public async Task<UserView> GetSpeaker(string speakerId, EventView Event, RessourceManager manager)
        {
            // Loads the event's whole speaker list and filters it in memory. Guid.Parse runs
            // inside the lambda, so a malformed speakerId only throws when the list has at least
            // one entry; an empty list returns null.
            return (await (await Access.Create<SpeakerAccess>(_connectionToSQLite)).GetSpeakerListWithoutNull(manager, Event)).FirstOrDefault(x => x.id == Guid.Parse(speakerId));
        }

        public async Task<List<UserView>> GetSpeakerList(EventView Event, RessourceManager manager, bool goOnline = false, Action<float> progressReport = null)
        {
            return await (await Access.Create<SpeakerAccess>(_connectionToSQLite)).GetSpeakerListWithoutNull(manager, Event, goOnline ,progressReport);
        }

        public async Task<List<UserView>> GetSpeakerListWithoutHandler(EventView events, RessourceManager manager)
        {
            return await (await Access.Create<SpeakerAccess>(_connectionToSQLite)).GetSpeakerListWithoutNull(manager, events);

        }
        /// <summary>
        /// Unlike the overloads above, this one takes several events and no resource manager.
        /// </summary>
        public async Task<List<UserView>> GetSpeakerListWithoutHandler(List<EventView> events)
        {
            return await (await Access.Create<SpeakerAccess>(_connectionToSQLite)).GetSpeakerListWithoutNull(events);
        }

        public async Task ApplyUpdates(EventView eventView, List<Update> updates)
        {
            // Returns before any access object is created.
            if (updates.Count == 0)
            {
                return;
            }

            // An Update whose CRUD is none of create, update or delete lands in neither list and
            // is left untouched.
            var updateOrCreateCRUD = updates.FindAll(update => update.CRUD == CRUD.create || update.CRUD == CRUD.update);
            var deleteCRUD = updates.FindAll(update => update.CRUD == CRUD.delete);

            var speakerListAccess = await Access.Create<SpeakerAccess>(_connectionToSQLite);
            var speakerEventRelationAccess = await Access.Create<SpeakerEventAccess>(_connectionToSQLite);
            var chatChannelAccess = await Access.Create<ChatChannelAccess>(_connectionToSQLite);
            // Channels are loaded once here, renamed in memory during the loop and written in one
            // batch at the end.
            var localchatChannels = await chatChannelAccess.GetChannelList();

            if(deleteCRUD.Count > 0)
            {
                // Ids are compared with Guid.ToString(), which yields the lowercase hyphenated
                // form. An EnitiyId written in any other format matches nothing.
                var localSpeakers = (await speakerListAccess.GetSpeakerListWithoutNull(null, eventView)).FindAll(x => deleteCRUD.Any(y => y.EnitiyId == x.id.ToString()));
                // Relations to this event go first, so the relation check that follows no longer
                // counts this event. A speaker still tied to another event therefore survives.
                await speakerEventRelationAccess.DeleteRelations(eventView, localSpeakers);
                await DeleteSpeakerWithoutRelation(localSpeakers, speakerListAccess, speakerEventRelationAccess);

                // Every delete update is marked finished, even when no local speaker matched it.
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
                // The full online list is fetched once. updatedAndNewList keeps only the speakers
                // named by a create or update.
                var onlineList = await speakerListAccess.CallWebAPI(eventView);
                var updatedAndNewList = onlineList.FindAll(x => updateOrCreateCRUD.Any(y => x.id.ToString() == y.EnitiyId));

                var updatedChatChannels = new List<ChatChannelView>();
                // Read after the deletes, so a speaker removed above is not found here.
                var localSpeakers = await speakerListAccess.GetSpeakerListWithoutNull(null, eventView);
                foreach (var update in updates)
                {
                    // An update already flagged ImageUpdatePending is skipped, and its flags stay
                    // as they are. Its online speaker is still part of updatedAndNewList and is
                    // written below.
                    if (updateOrCreateCRUD.Contains(update) && !update.ImageUpdatePending)
                    {
                        var onlineEntity = onlineList.Find(x => x.id.ToString() == update.EnitiyId);

                        if (update.CRUD == CRUD.create)
                        {
                            // For a create whose speaker is missing online, no image is pending and
                            // the update ends up finished.
                            update.ImageUpdatePending = onlineEntity != null && !string.IsNullOrEmpty(onlineEntity.Picture);
                        }
                        else
                        {
                            var localEntity = localSpeakers.Find(x => x.id.ToString() == update.EnitiyId);
                            update.ImageUpdatePending = false;
                            if (onlineEntity != null && localEntity != null)
                            {
                                // Builds the display name: "Ana" and null give "Ana", "Ana" and
                                // "Lee" give "Ana Lee", and null with "Lee" gives " Lee".
                                string firstName = onlineEntity.FirstName == null ? "" : onlineEntity.FirstName;
                                string lastName = onlineEntity.LastName == null ? "" : onlineEntity.LastName;
                                var username = firstName + (string.IsNullOrEmpty(lastName) ? "" : " ") + lastName;
                                // Every local channel whose chat partner is this speaker gets the
                                // new name and is queued for saving.
                                var channelList = localchatChannels.FindAll(channel => channel.FK_ChatPartner == onlineEntity.id);
                                for(int i = 0; i < channelList.Count; i++)
                                {
                                    channelList[i].ChatPartnerName = username;
                                    updatedChatChannels.Add(channelList[i]);
                                }
                                
                                // A picture is only pending when the online one is non-empty and
                                // differs from the stored one. For example, "a.jpg" on both sides
                                // gives false.
                                update.ImageUpdatePending = !string.IsNullOrEmpty(onlineEntity.Picture) && onlineEntity.Picture != localEntity.Picture;
                            }
                            else if(onlineEntity != null && localEntity == null)
                            {
                                update.ImageUpdatePending = !string.IsNullOrEmpty(onlineEntity.Picture);
                            }
                        }


                        // An update counts as finished exactly when no picture download is left
                        // for it.
                        update.UpdateIsFinished = !update.ImageUpdatePending;
                    }
                } //End_foreach

                // All writes happen after the loop, in this order: speakers, then their relations
                // to the event, then the renamed channels.
                await speakerListAccess.InsertOrReplace(eventView, updatedAndNewList);
                await speakerEventRelationAccess.InsertOrReplaceRelations(eventView, updatedAndNewList);
                await chatChannelAccess.InsertOrReplace(updatedChatChannels);
            }
        }

        public async Task ApplyImageUpdates(EventView eventView, List<Update> updates, RessourceManager manager, Action onNextDownloadStarts)
        {
            if (updates.Count == 0)
            {
                return;
            }

            //Get list of local speakers
            // Download images to the destination.
            var speakerListAccess = await Access.Create<SpeakerAccess>(_connectionToSQLite);
            var localSpeakers = await speakerListAccess.GetSpeakerListWithoutNull(null, eventView);
            // If there is no local list, the method returns and every update keeps its current
            // finished flag.
            if(localSpeakers == null)
            {
                return;
            }

            foreach (var update in updates)
            {
                // Fires once per update before the lookup, even when no download follows.
                onNextDownloadStarts.Invoke();

                var localSpeaker = localSpeakers.Find(x => x.id.ToString() == update.EnitiyId);
                if(localSpeaker != null)
                {
                    // Stored resources are removed before any new download. A speaker without a
                    // picture therefore loses its old files and is still marked finished.
                    manager.DeleteRessourcesForEntity(eventView.id.ToString(), "UserView", localSpeaker.id.ToString());
                }
                if(localSpeaker == null || localSpeaker.Picture == null || localSpeaker.Picture == "")
                {
                    update.UpdateIsFinished = true;
                }
                else
                {
                    // The download result decides the finished flag. The download is filed under
                    // update.EventId, while the deletion above used eventView.id.
                    update.UpdateIsFinished = await manager.DownloadRessourceTaskAsync(localSpeaker.Picture, update.EventId, "UserView", update.EnitiyId);
                }
            }
        }

        [Obsolete("Was part of the old update process.")]
        public async Task UpdateSpeaker(Func<bool, bool> receiver, RessourceManager manager, EventView eventView, List<Update> updates)
        {
            var speakerAccess = await Access.Create<SpeakerAccess>(_connectionToSQLite);
            // List für Teilnehmer erstellen, die aktualisiert/angelegt werden müssen.
            var listofUpdateCrud = updates.FindAll(x => x.CRUD == CRUD.update && Guid.Parse(x.EnitiyId) != Guid.Empty);
            // List für Teilnehmer erstellen, die angelegt werden müssen.
            var listofEessionUpdateCrud = updates.FindAll(x => x.CRUD == CRUD.update && Guid.Parse(x.EnitiyId) == Guid.Empty);
            // List für Teilnehmer erstellen, die gelöscht werden müssen.
            var listofDeleteCrud = updates.FindAll(x => x.CRUD == CRUD.delete);

            // Wenn es update für Teilnehmer gibt, dann lade jegliche Teilnehmer und die lokalen Teilnehmer herunter
            if (listofUpdateCrud.Any() || listofEessionUpdateCrud.Any())
            {
                var listFromOnline = await speakerAccess.CallWebAPI(eventView);
                var listFromOffline = await speakerAccess.GetSpeakerListWithoutNull(manager, eventView);

                // Vergleich die "neue" Teilnehmerliste mit der lokalen Liste. Speichere Teilnehmer, die nicht lokal vorhanden sind, in einer neuen List.
                var newEntityList = listFromOnline.Where(x => listFromOffline.All(y => y.id != x.id)).ToList();
                // Vergleich die "neue" Teilnehmerliste mit der Update_Crud Liste. Speichere Teilnehmer, die aktualisiert werden müssen, in einer neuen List.
                var updateEntityList = listFromOnline.Where(x => listofUpdateCrud.Any(y => y.EnitiyId.Equals(x.id.ToString()))).ToList();
                // Füge beide Listen zusammen, die entweder neu aktualisiert werden müssen.
                var totalList = newEntityList;
                // totalList is the same list object as newEntityList. A speaker that is both new
                // and named in an update therefore appears twice.
                totalList.AddRange(updateEntityList);

                await speakerAccess.InsertOrReplace(eventView, totalList);
                foreach(var user in totalList)
                {
                    if (!string.IsNullOrEmpty(user.Picture))
                    {
                        // Pictures are downloaded one at a time, and the result is ignored.
                        await manager.DownloadRessourceTaskAsync(user.Picture, eventView.id.ToString(), "UserView", user.id.ToString());
                    }
                }
            }

            if (listofDeleteCrud.Any())
            {
                // Filtere lokal vorhandene Teilnehmer, die gelöscht werden müssen.
                var delList = (await speakerAccess.GetSpeakerListWithoutNull(manager, eventView)).Where(x => listofDeleteCrud.Any(y => y.EnitiyId.Equals(x.id.ToString()))).ToList();
                // Speakers are deleted directly here, without touching their event relations.
                await speakerAccess.DeleteSpeakerList(delList);
            }

            // Called with true once everything above has completed; its return value is ignored.
            receiver(true);
        }
        public async Task DeleteSpeakersForEvent(EventView eventView)
        {
            var relationAccess = await Access.Create<SpeakerEventAccess>(_connectionToSQLite);
            var speakerAccess = await Access.Create<SpeakerAccess>(_connectionToSQLite);

            var speakerList = await speakerAccess.GetSpeakerListWithoutNull(null, eventView);
            var relationshipsToDelete = new List<UserView>();
            var speakerToDelete = new List<UserView>();

            // Maps each speaker to the ids of the events it is linked to. Speakers missing from
            // the map are left alone by the loop.
            var eventIdsForSpeakers = await relationAccess.GetEventIdsForSpeakers(speakerList);

            for (var i = 0; i < speakerList.Count; i++)
            {
                if (eventIdsForSpeakers.ContainsKey(speakerList[i]))
                {
                    var currentEventIds = eventIdsForSpeakers[speakerList[i]];
                    // With event ids {E}, where E is this event, both the relation and the speaker
                    // go. With {E, F} only the relation goes, with {} the speaker goes, and with
                    // {F} nothing happens.
                    if (currentEventIds.Contains(eventView.id))
                    {
                        relationshipsToDelete.Add(speakerList[i]);

                        // Only one event -> Delete speaker
                        if (currentEventIds.Count == 1)
                        {
                            speakerToDelete.Add(speakerList[i]);
                        }
                    }
                    else if (currentEventIds.Count == 0)
                    {
                        speakerToDelete.Add(speakerList[i]);
                    }
                }

            }

            // Relations are removed before speakers, and each deletion runs only when its list is
            // non-empty.
            if (relationshipsToDelete.Count > 0)
            {
                await relationAccess.DeleteRelations(eventView, relationshipsToDelete);
            }
            if (speakerToDelete.Count > 0)
            {
                await speakerAccess.DeleteSpeakerList(speakerToDelete);
            }
        }
        /// <summary>
        /// Asks for each speaker's event ids one speaker at a time and deletes those with none
        /// left. The delete call runs even when that list is empty.
        /// </summary>
        private async Task DeleteSpeakerWithoutRelation(List<UserView> speakers, SpeakerAccess speakerAccess, SpeakerEventAccess relationAccess)
        {
            // Löscht alle Teilnehmer, wenn diese keinen Bezug zu den vorhandenen Koferenzen mehr hat
            var speakerWithoutRelation = new List<UserView>();
            for (int i = 0; i < speakers.Count; i++)
            {
                if ((await relationAccess.GetEventIdsForSpeaker(speakers[i])).Count == 0)
                {
                    speakerWithoutRelation.Add(speakers[i]);
                }
            }
            await speakerAccess.DeleteSpeakerList(speakerWithoutRelation);
        }
    }
}
