/*
 * Defines an abstract, synchronous SQLite connection API: the database path is fixed at
 * construction and every query, insert, update, delete and transaction member is left for
 * subclasses to implement. Disposing the connection calls Close. TableMapping, SQLiteCommand and
 * TableQuery are empty or stub bases. SQLiteAsyncImplementation uses the SQLite.Net.Async type
 * with the same name, not this one.
 */
using System.Collections;
using System.Collections.Generic;
using System;


namespace fenlarix.shared.DataLayer.SQLiteBase
{
    public abstract class SQLiteAsyncConnection : IDisposable
    {
        public string DatabasePath { get; private set; }

        /// <summary>
        /// TimeExecution and Trace are only stored here; nothing in this file reads them.
        /// </summary>
        public bool TimeExecution { get; set; }

        public bool Trace { get; set; }

        public SQLiteAsyncConnection (string databasePath)
        {
            DatabasePath = databasePath;
        }

        public abstract int CreateTable<T>();

        public abstract SQLiteCommand CreateCommand(string cmdText, params object[] ps);

        public abstract int Execute (string query, params object[] args);

        public abstract List<T> Query<T> (string query, params object[] args) where T : new();

        public abstract IEnumerable<T> DeferredQuery<T> (string query, params object[] args) where T : new();

        public abstract List<object> Query (TableMapping map, string query, params object[] args);

        public abstract IEnumerable<object> DeferredQuery (TableMapping map, string query, params object[] args);

        public abstract TableQuery<T> Table<T>() where T : new();

        public abstract T Get<T> (object pk) where T : new();

        public abstract void BeginTransaction();

        public abstract void Rollback();

        public abstract void Commit();

        public abstract void RunInTransaction(Action action);

        /// <summary>
        /// Only subclasses can change this flag, which lets their transaction members keep it in
        /// step.
        /// </summary>
        public bool IsInTransaction { get; protected set; }

        public abstract int InsertAll(IEnumerable objects);

        public abstract int Insert(object obj);

        public abstract int Insert(object obj, Type objType);

        public abstract int Insert(object obj, string extra);

        public abstract int Insert(object obj, string extra, Type objType);

        public abstract int Update(object obj);

        public abstract int Update(object obj, Type objType);

        public abstract int Delete<T>(T obj);

        public abstract void Close();

        /// <summary>
        /// Disposing simply calls Close, so what gets released depends on each subclass's Close.
        /// </summary>
        public void Dispose()
        {
            Close();
        }
    }

    public abstract class TableMapping {}
    public abstract class SQLiteCommand {}
    /// <summary>
    /// Enumerating a TableQuery throws NotImplementedException unless a subclass supplies an
    /// enumerator. The non-generic GetEnumerator is an explicit, non-virtual implementation, so it
    /// still throws when the query is used as a plain IEnumerable, unless the subclass
    /// re-implements that interface.
    /// </summary>
    public abstract class TableQuery<T> : IEnumerable<T> where T : new()
    {
        public virtual IEnumerator<T> GetEnumerator()
        {
            throw new NotImplementedException();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            throw new NotImplementedException();
        }
    }
}
