// Replacement for SQLite.Net-PCL's async connection (not served by NuGet), handing the work on to sqlite-net-pcl.
using System;
using System.Collections;
using System.Linq.Expressions;
using System.Threading.Tasks;
using SQLite;

namespace SQLite.Net.Async
{
    /// <summary>
    /// Runs each call on a pool thread, one at a time per connection, and turns sqlite-net-pcl's
    /// errors into SQLite.Net.SQLiteException with the same message.
    /// </summary>
    public class SQLiteAsyncConnection
    {
        private readonly Lazy<SQLiteConnectionWithLock> _connection;

        public SQLiteAsyncConnection(Func<SQLiteConnectionWithLock> sqliteConnectionFunc)
        {
            _connection = new Lazy<SQLiteConnectionWithLock>(sqliteConnectionFunc);
        }

        internal Task<T> RunAsync<T>(Func<SQLiteConnectionWithLock, T> work)
        {
            return Task.Run(() =>
            {
                var conn = _connection.Value;
                lock (conn.Gate)
                {
                    try
                    {
                        return work(conn);
                    }
                    catch (SQLite.SQLiteException e)
                    {
                        throw new SQLiteException(e.Message, e);
                    }
                }
            });
        }

        internal Task RunAsync(Action<SQLiteConnectionWithLock> work)
        {
            return RunAsync(conn => { work(conn); return 0; });
        }

        private static void MapAll(SQLiteConnectionWithLock conn, IEnumerable items)
        {
            foreach (var item in items)
                conn.Map(item.GetType());
        }

        public Task CreateTableAsync<T>()
        {
            return RunAsync(conn => { conn.Map(typeof(T)); return conn.CreateTable(typeof(T)); });
        }

        public Task<int> InsertAsync(object item)
        {
            return RunAsync(conn => { conn.Map(item.GetType()); return conn.Insert(item); });
        }

        public Task<int> InsertAllAsync(IEnumerable items)
        {
            return RunAsync(conn => { MapAll(conn, items); return conn.InsertAll(items); });
        }

        public Task<int> InsertOrReplaceAsync(object item)
        {
            return RunAsync(conn => { conn.Map(item.GetType()); return conn.InsertOrReplace(item); });
        }

        public Task<int> InsertOrReplaceAllAsync(IEnumerable items)
        {
            return RunAsync(conn => { MapAll(conn, items); return conn.InsertAll(items, "OR REPLACE"); });
        }

        public Task<int> UpdateAllAsync(IEnumerable items)
        {
            return RunAsync(conn => { MapAll(conn, items); return conn.UpdateAll(items); });
        }

        public Task<int> DeleteAllAsync<T>()
        {
            return RunAsync(conn => { conn.Map(typeof(T)); return conn.DeleteAll<T>(); });
        }

        /// <summary>Deletes the row of T whose primary key is primaryKey.</summary>
        public Task<int> DeleteAsync<T>(object primaryKey)
        {
            return RunAsync(conn => { conn.Map(typeof(T)); return conn.Delete<T>(primaryKey); });
        }

        /// <summary>Deletes the row of the object's type whose primary key is the object's.</summary>
        public Task<int> DeleteAsync(object objectToDelete)
        {
            return RunAsync(conn => { conn.Map(objectToDelete.GetType()); return conn.Delete(objectToDelete); });
        }

        /// <summary>
        /// The returned query offers only Where and FirstOrDefaultAsync. SQLite.Net-PCL's
        /// AsyncTableQuery also has ToListAsync, CountAsync, OrderBy and more.
        /// </summary>
        public AsyncTableQuery<T> Table<T>() where T : new()
        {
            return new AsyncTableQuery<T>(this, query => query);
        }
    }

    /// <summary>Query built on sqlite-net-pcl's TableQuery and run when awaited.</summary>
    public class AsyncTableQuery<T> where T : new()
    {
        private readonly SQLiteAsyncConnection _connection;
        private readonly Func<TableQuery<T>, TableQuery<T>> _build;

        internal AsyncTableQuery(SQLiteAsyncConnection connection, Func<TableQuery<T>, TableQuery<T>> build)
        {
            _connection = connection;
            _build = build;
        }

        public AsyncTableQuery<T> Where(Expression<Func<T, bool>> predicate)
        {
            return new AsyncTableQuery<T>(_connection, query => _build(query).Where(predicate));
        }

        public Task<T> FirstOrDefaultAsync()
        {
            return _connection.RunAsync(conn => { conn.Map(typeof(T)); return _build(conn.Table<T>()).FirstOrDefault(); });
        }
    }
}
