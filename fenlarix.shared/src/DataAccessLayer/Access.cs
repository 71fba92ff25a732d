/*
 * Base for the cache accessors: Create makes a subclass, stores the connection and awaits a
 * SQLiteAsyncImplementation built on it; both fields stay null if a subclass is made with new
 * alone.
 */
using System;
using System.Threading.Tasks;
using fenlarix.shared.DataLayer;
using SQLite.Net.Async;

namespace fenlarix.shared.DataAccessLayer
{
    public abstract class Access
    {
        protected SQLiteAsyncConnection _connectionToSQLite;
        protected SQLiteAsyncImplementation _sqLiteImplementation;

        protected Access() { }

        public async static Task<T> Create<T>(SQLiteAsyncConnection conn) where T : Access, new()
        {
            T access = new T();
            access._connectionToSQLite = conn;
            SQLiteAsyncImplementation impl = await SQLiteAsyncImplementation.Create(conn);
            access._sqLiteImplementation = impl;

            return access;
        }

    }
}
