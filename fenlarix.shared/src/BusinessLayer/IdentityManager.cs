/*
 * Forwards identity reads and writes to an IdentityAccess created anew on each call over the
 * shared SQLite connection, adding no logic of its own.
 */
using System.Threading.Tasks;
using fenlarix.shared.DataAccessLayer;
using fenlarix.shared.Entities;
using SQLite.Net.Async;

namespace fenlarix.shared.BusinessLayer
{
    public class IdentityManager
    {
        readonly SQLiteAsyncConnection _connectionToSql;

        public IdentityManager(SQLiteAsyncConnection conn)
        {
            _connectionToSql = conn;
        }

        public async Task SetIdentity(IdentityView identity)
        {
         
            IdentityAccess identityAccess = await Access.Create<IdentityAccess>(_connectionToSql);
            await identityAccess.SetIdentity(identity);
        }

        /// <summary>
        /// The result reaches the caller through the handler, not a return value. This variant
        /// takes a Func returning bool, while GetIdentityAsync takes an Action.
        /// </summary>
        public async Task GetIdentity(System.Func<IdentityView, bool> dataReadyHeandler)
        {

           IdentityAccess access = await Access.Create<IdentityAccess>(_connectionToSql);
            await access.GetIdentity(dataReadyHeandler);
        }

        public async Task GetIdentityAsync(System.Action<IdentityView> dataReadyHeandler)
        {

            IdentityAccess access = await Access.Create<IdentityAccess>(_connectionToSql);
            await access.GetIdentityAsync(dataReadyHeandler);
        }
    }
}
