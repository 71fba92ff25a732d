/*
 * Keeps an event's locally stored sponsors in step with a list of Update records and fetches their
 * pictures. Each method builds a SponsorAccess from the shared SQLite connection and reads, writes
 * or deletes sponsors through it. ApplyUpdates removes sponsors named by delete records, stores
 * online copies of those named by create or update records, and sets ImageUpdatePending and
 * UpdateIsFinished on each record. ApplyImageUpdates then reads the stored sponsors, clears each
 * one's old resources and downloads its picture. Because that method looks sponsors up in the
 * stored list, it only finds sponsors that ApplyUpdates has already written.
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
    public class SponsorManager
    {
        /// <summary>
        /// Given at construction; every method creates a fresh SponsorAccess from it instead of
        /// keeping one.
        /// </summary>
        private readonly SQLiteAsyncConnection _connectionToSql;

        public SponsorManager(SQLiteAsyncConnection conn)
        {
            _connectionToSql = conn;
        }

        /// <summary>
        /// Passes goOnline and progressReport on unchanged, so their effect depends entirely on
        /// SponsorAccess.
        /// </summary>
        public async Task<List<SponsorView>> GetSponsorList(RessourceManager manager, EventView Event, bool goOnline = false, Action<float> progressReport = null)
        {
            SponsorAccess sponsorAccess   = await Access.Create<SponsorAccess>(_connectionToSql);
            return await sponsorAccess.GetSponsorListWithoutNull(manager, Event, goOnline, progressReport);
        }

        /// <summary>
        /// Loads the current sponsor data from the api.
        /// Applies the logic depending on the updates (create,update,delete).
        /// </summary>
        public async Task ApplyUpdates(EventView eventView, List<Update> updates)
        {
            // An empty list returns before any access object is created, so nothing is read or
            // written.
            if (updates.Count == 0)
            {
                return;
            }
            SponsorAccess sponsorAccess = await Access.Create<SponsorAccess>(_connectionToSql);
            
            // Records of any other CRUD kind fall into neither list and are left untouched.
            List<Update> updateOrCreateCRUD = updates.FindAll(update=>update.CRUD == CRUD.create || update.CRUD == CRUD.update);
            List<Update> deleteCRUD = updates.FindAll(update => update.CRUD == CRUD.delete);
            //Handle deletions
            if (deleteCRUD.Count > 0)
            {
                // Matching compares EnitiyId with the sponsor id's ToString text; a delete record
                // with no stored sponsor matches nothing.
                List<SponsorView> sponsorsToDelete = (await sponsorAccess.GetSponsorListWithoutNull(null, eventView, false, null))
                                                        .FindAll(x => deleteCRUD.Any(y => y.EnitiyId == x.id.ToString()));
                await sponsorAccess.DeleteSponsorList(sponsorsToDelete);

                //Update status so that download updates knows which resources to delete.
                foreach (var update in updates)
                {
                    // Delete records are marked finished even when no stored sponsor matched them.
                    if (deleteCRUD.Contains(update))
                    {
                        update.UpdateIsFinished = true;
                    }
                }
            }

            //Handle create or update
            if (updateOrCreateCRUD.Count > 0)
            {
                // Fetches the event's whole online list once and filters it locally by the record
                // ids.
                List<SponsorView> listFromOnline = await sponsorAccess.CallWebAPI(eventView);
                List<SponsorView> updates2Call = listFromOnline.FindAll(x => updateOrCreateCRUD.Any(y => x.id.ToString() == y.EnitiyId));
                // Read before InsertOrReplace below, so the old Picture values are still available
                // to compare with the new ones.
                List<SponsorView> entityListBeforeUpdate = await sponsorAccess.GetSponsorListWithoutNull(null, eventView, false, null);
                
                foreach (Update update in updates)
                {
                    // Records already waiting on a picture keep their flags unchanged, though
                    // their sponsor is still written through updates2Call.
                    if (updateOrCreateCRUD.Contains(update) && !update.ImageUpdatePending)
                    {
                        SponsorView newEntity = listFromOnline.Find(x => x.id.ToString() == update.EnitiyId);
                        if (update.CRUD == CRUD.create)
                        {
                            // A create whose sponsor is missing online, or has an empty Picture,
                            // needs no download and is finished at once.
                            update.ImageUpdatePending = newEntity != null && !string.IsNullOrEmpty(newEntity.Picture);
                            
                        } 
                        //Update
                        else
                        {
                            SponsorView oldEntity = entityListBeforeUpdate.Find(x => x.id.ToString() == update.EnitiyId);
                            update.ImageUpdatePending = false;
                            if (newEntity != null && oldEntity != null)
                            {
                                // Example: stored Picture "a.png" and online "b.png" give pending
                                // true, so the record stays unfinished; an equal or empty online
                                // value gives false.
                                update.ImageUpdatePending = !string.IsNullOrEmpty(newEntity.Picture) && (newEntity.Picture != oldEntity.Picture);
                            }
                            else if (newEntity != null && oldEntity == null)
                            {
                                // The sponsor is not stored locally yet, so the record is treated
                                // like a create.
                                update.ImageUpdatePending = !string.IsNullOrEmpty(newEntity.Picture);
                            }
                        }
                        //Update is finished when no image needs to be downloaded.
                        update.UpdateIsFinished = !update.ImageUpdatePending;
                    }
                }

                // Written only after all flags are set; online sponsors not named by a create or
                // update record are not stored.
                await sponsorAccess.InsertOrReplace(eventView, updates2Call);
            }
        }

        /// <summary>
        /// Applies the updates on the Ressources.
        /// </summary>
        public async Task ApplyImageUpdates(EventView eventView, List<Update> updates, RessourceManager manager, Action onNextDownloadStarts)
        {
            if (updates.Count == 0)
            {
                return;
            }
            //Get the list 
            List<SponsorView> entities = await (await Access.Create<SponsorAccess>(_connectionToSql)).GetSponsorListWithoutNull(null, eventView, false, null);
            if(entities == null)
            {
                return;
            }

            //Find entities
            foreach (Update update in updates)
            {
                // Called once per record before its lookup, even when nothing ends up being
                // downloaded.
                onNextDownloadStarts();
                SponsorView sponsor = entities.Find(x => x.id.ToString() == update.EnitiyId);

                if (sponsor != null)
                {
                    // Old resources go first, so a sponsor whose Picture is now empty ends with no
                    // resource at all.
                    manager.DeleteRessourcesForEntity(eventView.id.ToString(), entityName : "SponsorView", entityId : sponsor.id.ToString());
                }
                if (sponsor == null || sponsor.Picture == null || sponsor.Picture == "")
                {
                    update.UpdateIsFinished = true;
                }
                else
                {
                    // The download's boolean result becomes the finished state; false leaves the
                    // record unfinished.
                    update.UpdateIsFinished = await manager.DownloadRessourceTaskAsync(sponsor.Picture, update.EventId, "SponsorView", update.EnitiyId);
                }
            }

        }


        /// <summary>
        /// The Obsolete attribute's false argument only raises a compiler warning. The method
        /// writes online sponsors, downloads their pictures, deletes sponsors named by delete
        /// records, then calls receiver(true).
        /// </summary>
        [Obsolete("Was part of the old update process.", false)]
        public async Task UpdateSponsor(Func<bool, bool> receiver, RessourceManager manager, EventView eventView, List<Update> updates)
        {
            SponsorAccess sponsorAccess = await Access.Create<SponsorAccess>(_connectionToSql);
            // Met les updates dans des tableaux différents selon leur catégorie.
            List<Update> listofUpdateCrud = updates.FindAll(x => x.CRUD == CRUD.update && Guid.Parse(x.EnitiyId) != Guid.Empty);
            List<Update> listofCreateCrud = updates.FindAll(x => x.CRUD == CRUD.update && Guid.Parse(x.EnitiyId) == Guid.Empty);
            List<Update> listofDeleteCrud = updates.FindAll(x => x.CRUD == CRUD.delete);          

            if (listofUpdateCrud.Any() || listofCreateCrud.Any())
            {
                List<SponsorView> listFromOnline = await sponsorAccess.CallWebAPI(eventView);
                List<SponsorView> listFromOffline = await sponsorAccess.GetSponsorListWithoutNull(manager, eventView);
                List<SponsorView> createUpdate = listFromOnline.Where(x => listFromOffline.All(y => y.id != x.id)).ToList();
                List<SponsorView> updateUpdate = listFromOnline.Where(x => listofUpdateCrud.Any(y=>y.EnitiyId.Equals(x.id.ToString()))).ToList();
                // totalUpdate is the same list object as createUpdate, so AddRange extends
                // createUpdate itself.
                List<SponsorView> totalUpdate = createUpdate;
                totalUpdate.AddRange(updateUpdate);
                await sponsorAccess.InsertOrReplace(eventView, totalUpdate);
                // Pictures are downloaded after the write, one at a time; the download results are
                // ignored.
                foreach (var sponsor in totalUpdate)
                {
                    if (!String.IsNullOrEmpty(sponsor.Picture))
                        await manager.DownloadRessourceTaskAsync(sponsor.Picture, eventView.id.ToString(), "SponsorView", sponsor.id.ToString());
                }
            }
       

            if (listofDeleteCrud.Any())
            {
                List<SponsorView> finalSponsorToRemove =
                    (await sponsorAccess.GetSponsorListWithoutNull(manager, eventView))
                        .Where(x => listofDeleteCrud.Any(y => y.EnitiyId.Equals(x.id.ToString()))).ToList();
                await sponsorAccess.DeleteSponsorList(finalSponsorToRemove);
            }

            // Reached only if every earlier step completed; the callback's return value is
            // ignored.
            receiver(true);

        }

        public async Task DeleteSponsorList(EventView eventView)
        {
            SponsorAccess sponsorAccess = await Access.Create<SponsorAccess>(_connectionToSql);
            // Reads every stored sponsor for the event with a null manager and deletes them all.
            List<SponsorView> listFromOffline = await sponsorAccess.GetSponsorListWithoutNull(null, eventView); ;
            await sponsorAccess.DeleteSponsorList(listFromOffline);
        }
    }
}
