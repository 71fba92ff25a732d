/*
 * Passes interactive requests for an event to InteractiveAccess, created fresh over the shared
 * connection on each call. The item list goes to a caller-supplied callback, while posting answers
 * returns the success flag.
 */
using System.Threading.Tasks;
using SQLite.Net.Async;
using fenlarix.shared.DataAccessLayer;
using fenlarix.shared.Entities;

namespace fenlarix.shared.BusinessLayer
{
	public class InteractiveManager
	{
		readonly SQLiteAsyncConnection _connectionToSQLite;

		public InteractiveManager (SQLiteAsyncConnection conn)
		{
			this._connectionToSQLite = conn;
		}

		public async Task GetInteractiveItemList (System.Func<InteractiveItemView, bool> dataReadyHeandler, EventView Event, string secretKey)
		{
			var interactiveAccess = await Access.Create<InteractiveAccess> (_connectionToSQLite);
			var interactiveItemList = await interactiveAccess.GetInteractiveItemList (Event, secretKey);
			// Called once with the fetched item; the callback's bool result is discarded.
			dataReadyHeandler (interactiveItemList);
		}

		public async Task<bool> PostInteractiveAnswers(InteractiveAnswerView interactiveAnswerView){
			var interactiveAccess = await Access.Create<InteractiveAccess> (_connectionToSQLite);
			var didPostSuccessfully = await interactiveAccess.PostInteractiveAnswers(interactiveAnswerView);

			return didPostSuccessfully;
		}
	}
}
