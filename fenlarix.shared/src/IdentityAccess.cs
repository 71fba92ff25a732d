/*
 * Stores the app's identity in SQLite. SetIdentity replaces any stored identities with the given
 * one. Both getters pass the first stored row, or null when there is none, to a callback instead
 * of returning it.
 */
using System;
using System.Threading.Tasks;
using RestSharp.Portable;
using fenlarix.shared.ServiceLayer;
using fenlarix.shared.DataAccessLayer;
using fenlarix.shared.Entities;
using SQLite.Net.Async;

namespace fenlarix.shared
{
    public class IdentityAccess  : Access
    {
        public async Task SetIdentity(IdentityView id)
        {
            // Deleting first means later reads of result[0] find this identity rather than an
            // older row.
            await _sqLiteImplementation.DeleteAlldata<IdentityView>();
            await _sqLiteImplementation.InsertOrReplaceSingleInstance(id);
        }


        /// <summary>
        /// The bool returned by the handler is ignored.
        /// </summary>
        public async Task GetIdentity(Func<IdentityView, bool> dataReadyHeandler)
        {
            var result = await _sqLiteImplementation.GetAllData<IdentityView>();
            if (result != null && result.Count > 0)
            {
                dataReadyHeandler(result[0]);
            }
            else
            {
                dataReadyHeandler(null);
            }


        }

        public async Task GetIdentityAsync(Action<IdentityView> dataReadyHeandler)
        {
            var result = await _sqLiteImplementation.GetAllData<IdentityView>();

            if (result != null && result.Count > 0)
            {
                dataReadyHeandler(result[0]);
            }
            else
            {
                dataReadyHeandler(null);
            }
        }
    }
}
