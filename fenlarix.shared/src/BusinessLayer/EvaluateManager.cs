/*
 * Serves the evaluations stored for an event through EvaluateViewAccess, which each method creates
 * fresh over the shared SQLite connection. Reads take the event's non-null evaluation list,
 * optionally refreshed online, and then pick one entry by id or by type. ApplyUpdates handles
 * delete entries first, against stored rows, and then runs a single web download for all create
 * and update entries, marking each handled Update as finished. UpdateEvaluate does the same work
 * in the reverse order and reports through a callback.
 */
using SQLite.Net.Async;
using fenlarix.shared.DataAccessLayer;
using fenlarix.shared.Entities;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace fenlarix.shared.BusinessLayer
{
	public class EvaluateManager
	{
		/// <summary>
		/// Supplied by the caller and shared by every access object this class creates.
		/// </summary>
		readonly SQLiteAsyncConnection _connectionToSQLite;

		public EvaluateManager (SQLiteAsyncConnection conn)
		{
			this._connectionToSQLite = conn;
		}

		/// <summary>
		/// Returns null when no evaluation has the id; Guid.Parse throws on a malformed evaluateId
		/// before any match is tried.
		/// </summary>
		public async Task<EvaluateView> GetEvaluate (string evaluateId, EventView Event)
		{
			var evaluateAccess = await	Access.Create<EvaluateViewAccess>(_connectionToSQLite);
			var evaluateList = await evaluateAccess.GetEvaluateListWithoutNull (Event);
			EvaluateView evaluate = evaluateList.FirstOrDefault (x => x.id == System.Guid.Parse (evaluateId));
			return evaluate;
		}

		public async Task<List<EvaluateView>> GetEvaluateList (EventView Event, bool goOnline = false)
		{
			var evaluateAccess = await Access.Create<EvaluateViewAccess> (_connectionToSQLite);
			var evaluateList = await evaluateAccess.GetEvaluateListWithoutNull (Event, goOnline);
			return evaluateList;

		}

		/// <summary>
		/// Returns the first AllSessions evaluation, or null if the event has none.
		/// </summary>
		public async Task<EvaluateView> GetSessionEvaluation (EventView Event, bool goOnline = false)
		{
			var evaluateAccess = await Access.Create<EvaluateViewAccess> (_connectionToSQLite);
			var evaluateList = await evaluateAccess.GetEvaluateListWithoutNull (Event, goOnline);

			var evaluate = evaluateList.FirstOrDefault (x => x.Type == EvaluateType.AllSessions);
			return evaluate;

		}

		public async Task ApplyUpdates (EventView eventView, List<Update> updates)
		{
			// Returning early skips creating the access object when there is nothing to do.
			if (updates.Count == 0) {
				return;
			}

			var evaluateAccess = await Access.Create<EvaluateViewAccess>(_connectionToSQLite);

			// Entries whose CRUD is neither create, update nor delete match neither filter and
			// stay unfinished.
			List<Update> updateOrCreateCRUD = updates.FindAll (update => update.CRUD == CRUD.create || update.CRUD == CRUD.update);

			List<Update> deleteCRUD = updates.FindAll (update => update.CRUD == CRUD.delete);
			if (deleteCRUD.Count > 0) {
				// Delete Eval updates
				var deleteFilter = (await evaluateAccess.GetEvaluateListWithoutNull (eventView)).FindAll (x => deleteCRUD.Any (y => y.EnitiyId == x.id.ToString ()));
				await evaluateAccess.DeleteEvaluateList (deleteFilter);

				// Set Updates as done
				foreach (var update in updates) {
					if (deleteCRUD.Contains (update)) {
						update.UpdateIsFinished = true;
					}
				}
			}

			if (updateOrCreateCRUD.Count > 0) {
				// Update or Create Eval updates.
				var evaluates = await evaluateAccess.CallWebAPI (eventView);

				// Set updates as done.
				foreach (var update in updates) {
					if (updateOrCreateCRUD.Contains (update)) {
						update.UpdateIsFinished = true;
					}
				}

				await evaluateAccess.InsertOrReplace (eventView, evaluates);
			}

		}

		#warning Legacy Code
		[System.Obsolete ("Was part of the old update process.")]
		public async Task UpdateEvaluate (System.Func<bool, bool> receiver, RessourceManager manager, EventView eventView, List<Update> updates)
		{
			var evaluateAccess = await Access.Create<EvaluateViewAccess>(_connectionToSQLite);
			// sincronizację postującą odpowiedzi do ankiet
			var listOfUpdatePut = updates.FindAll(x => x.CRUD == CRUD.update && System.Guid.Parse (x.EnitiyId) != System.Guid.Empty);
			// sincronizację postującą odpowiedzi do ankiet offline create
			var listOfUpdatPostOffie = updates.FindAll(x => x.CRUD == CRUD.update && System.Guid.Parse (x.EnitiyId) == System.Guid.Empty);
			// sincronizację z usuwaniem produków crud delete
			var listofDeleteCrud = updates.FindAll(x => x.CRUD == CRUD.delete);


			// Only update entries trigger the reload; Guid.Parse throws on any malformed EnitiyId
			// while these filters run.
			if (listOfUpdatePut.Any() || listOfUpdatPostOffie.Any()) {
				var eval = await evaluateAccess.CallWebAPI (eventView);
				await evaluateAccess.InsertOrReplace (eventView, eval);
			} 

			if (listofDeleteCrud.Any()){
				var evalToDelete = (await evaluateAccess.GetEvaluateListWithoutNull (eventView))
					.Where (x => listofDeleteCrud.Any (y => y.EnitiyId.Equals (x.id.ToString()))).ToList ();

				await evaluateAccess.DeleteEvaluateList (evalToDelete);
			}

			// Invoked with true whenever the method gets this far; its return value is ignored.
			receiver (true);
		}

		/// <summary>
		/// Removes every stored non-null evaluation for the event.
		/// </summary>
		public async Task DeleteEvaluateList (EventView eventView)
		{
			var evaluateAccess = await Access.Create<EvaluateViewAccess> (_connectionToSQLite);
			List<EvaluateView>  evaluateViewList  = await evaluateAccess.GetEvaluateListWithoutNull (eventView);
			await evaluateAccess.DeleteEvaluateList (evaluateViewList);
		}

	}

}
