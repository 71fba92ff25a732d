/*
 * Opens a MediaAccess on the shared connection and hands it the callback, resource manager and
 * event.
 */
using System.Threading.Tasks;
using SQLite.Net.Async;
using fenlarix.shared.DataAccessLayer;
using fenlarix.shared.Entities;
using System;
using System.Collections.Generic;

namespace fenlarix.shared.BusinessLayer
{
    public class MediaManager
    {
        private readonly SQLiteAsyncConnection _connectionToSql;


        public MediaManager(SQLiteAsyncConnection conn)
        {
            _connectionToSql = conn;
        }


        /// <summary>
        /// The task returns no value, so the media list can reach the caller only through
        /// dataReadyHeandler.
        /// </summary>
        public async Task GetMediaList(Func<List<MediaView>, bool> dataReadyHeandler, RessourceManager manager, EventView Event)
        {
            var mediaAccess = await Access.Create<MediaAccess>(_connectionToSql);
            await mediaAccess.GetMediaList(dataReadyHeandler, manager, Event);


        }
    }
}
