/*
 * Creates the SQLite database connection lazily on the first request and hands the same object
 * back afterwards, so database work goes through one locked connection.
 */
using System;
using System.IO;
using SQLite.Net;
using SQLite.Net.Async;
using SQLite.Net.Platform.XamarinAndroid;

namespace fenlaRix.droid
{
    /// <summary>
    /// Holds one async connection to FenlaRix.db3 in the app's personal folder, shared by all
    /// callers through CreateInstance.
    /// </summary>
    public class SQLiteConnectionDB
    {
        private static volatile SQLiteConnectionDB singleTonObject;
        public SQLiteAsyncConnection conn { get; set; }

        private SQLiteConnectionDB()
        {
            var dbName = "FenlaRix.db3";
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), dbName);
            var sqlitePlatform = new SQLitePlatformAndroid();

            var connectionWithLock = new SQLiteConnectionWithLock(sqlitePlatform,
                new SQLiteConnectionString(path, storeDateTimeAsTicks: false));

            // The factory returns the same lock-wrapped connection on every call, so all async
            // operations take turns on its lock.
            conn = new SQLiteAsyncConnection(() => connectionWithLock);
        }

        public static SQLiteConnectionDB CreateInstance()
        {
            if (singleTonObject == null)
            {
                singleTonObject = new SQLiteConnectionDB();
            }
            return singleTonObject;
        }
    }
}
