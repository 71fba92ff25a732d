/*
 * Keeps the single information record of an event, working through an InformationAccess object
 * created on the shared SQLite connection for each call. ApplyUpdates removes the stored record
 * when a delete entry carries its id. On any create or update entry it replaces the record with
 * the web version and marks the handled entries finished. No picture stage follows, unlike the
 * exhibitor flow.
 */
using fenlarix.shared.DataAccessLayer;
using fenlarix.shared.Entities;
using SQLite.Net;
using SQLite.Net.Async;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace fenlarix.shared.BusinessLayer
{
	public class InformationManager
	{
		/// <summary>
		/// Used only to create an access object in each method.
		/// </summary>
		SQLiteAsyncConnection _connectionToSql;

		public InformationManager(SQLiteAsyncConnection conn)
		{
			_connectionToSql = conn;
		}

		public async Task<InformationView> GetSingleInformation(EventView eventView, bool goOnline = false)
		{
			var informationAccess = await Access.Create<InformationAccess>(_connectionToSql);

			return await informationAccess.GetSingleInformation(eventView, goOnline);
		}
        public async Task ApplyUpdates(EventView eventView, List<Update> updates)
        {
            if (updates.Count == 0) { return; }

            var informationAccess = await Access.Create<InformationAccess>(_connectionToSql);

            List<Update> updateOrCreateCRUD = updates.FindAll(update => update.CRUD == CRUD.create || update.CRUD == CRUD.update);
            List<Update> deleteCRUD = updates.FindAll(update => update.CRUD == CRUD.delete);

            if (deleteCRUD.Count > 0)
            {
                // theInformation is null when no local record exists; nothing is deleted then.
                var theInformation = await informationAccess.GetSingleInformation(eventView, false);

                // Only a delete entry whose id equals the stored record's id causes removal;
                // entries naming other ids are still marked finished below.
                var toBeDeleted = theInformation == null ? null : deleteCRUD.Find(upd => upd.EnitiyId == theInformation.id.ToString());
                if (toBeDeleted != null)
                {
                    await informationAccess.DeleteSingleInformation(theInformation);
                }
                foreach (var item in updates)
                {
                    if (deleteCRUD.Contains(item))
                        item.UpdateIsFinished = true;
                }
            }

            if (updateOrCreateCRUD.Count > 0)
            {
                // Entity ids are not compared here; whatever the web call returns is stored for
                // the event.
                var informationFromOnline = await informationAccess.CallWebAPI(eventView);

                // No image step exists for this record, so every create or update entry is
                // finished at this point.
                foreach (var item in updates)
                {
                    if (updateOrCreateCRUD.Contains(item))
                        item.UpdateIsFinished = true;
                }

                await informationAccess.InsertOrReplace(eventView, informationFromOnline);

            }
        }

        [Obsolete("Was part of the old update process.")]
        public async Task UpdateInformation(Func< bool, bool> receiver, RessourceManager manager, EventView eventView, List<Update> updates)
		{
			var informationAccess = await Access.Create<InformationAccess>(_connectionToSql);
			// Guid.Parse throws on an id that is not a GUID; create entries are ignored by this
			// path.
			var listofUpdateCrud = updates.FindAll(x => x.CRUD == CRUD.update && Guid.Parse(x.EnitiyId) != Guid.Empty);
			var listofUpdateCrudCreateddEvents = updates.FindAll(x => x.CRUD == CRUD.update && Guid.Parse(x.EnitiyId) == Guid.Empty);
			var listofDeleteCrud = updates.FindAll(x => x.CRUD == CRUD.delete);

			if (listofUpdateCrud.Any() || listofUpdateCrudCreateddEvents.Any()) {
				var temp = await informationAccess.CallWebAPI(eventView);
				await informationAccess.InsertOrReplace(eventView,temp);
			}
			// Any delete entry removes the stored record, whatever id it names.
			if (listofDeleteCrud.Any()) {
                var offline = await informationAccess.GetSingleInformation( eventView, false);
                await informationAccess.DeleteSingleInformation(offline);
			}
			receiver.Invoke (true);
		}

		/// <summary>
		/// Removes the event's stored record if one exists and does nothing otherwise.
		/// </summary>
		public async Task DeleteInformationList(EventView eventView){
			var informationAccess = await Access.Create<InformationAccess> (_connectionToSql);
			var offline= await informationAccess.GetSingleInformation( eventView, false);
            if(offline != null)
			  await informationAccess.DeleteSingleInformation(offline);
		}

	}
}
