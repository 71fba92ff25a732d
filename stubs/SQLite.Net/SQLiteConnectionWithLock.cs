// Replacement for SQLite.Net-PCL's connection types (not served by NuGet), handing the work on to sqlite-net-pcl.
using System;
using System.Linq;
using SQLite;
using SQLiteNetExtensions.Extensions;

namespace SQLite.Net
{
    /// <summary>Native platform of SQLite.Net-PCL; sqlite-net-pcl loads its bundled native SQLite itself.</summary>
    public interface ISQLitePlatform
    {
    }

    public class SQLiteConnectionString : SQLite.SQLiteConnectionString
    {
        public SQLiteConnectionString(string databasePath, bool storeDateTimeAsTicks)
            : base(databasePath, storeDateTimeAsTicks)
        {
        }
    }

    /// <summary>Raised for every SQLite error; the message is SQLite's own ("database is locked", ...).</summary>
    public class SQLiteException : Exception
    {
        public SQLiteException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    /// <summary>One open database; SQLiteAsyncConnection runs one call at a time on it under Gate.</summary>
    public class SQLiteConnectionWithLock : SQLiteConnection
    {
        internal readonly object Gate = new object();

        public SQLiteConnectionWithLock(ISQLitePlatform sqlitePlatform, SQLiteConnectionString connectionString)
            : base(connectionString)
        {
        }

        /// <summary>
        /// Mapping of a type, made the first time with the primary key of SQLite.Net's attribute: a key
        /// named Id (any case) through the ImplicitPK flag (AutoIncPK too when marked AutoIncrement,
        /// giving new Guids), any other key as a unique index so that insert-or-replace replaces.
        /// Call before any sqlite-net-pcl call that maps the type.
        /// </summary>
        internal TableMapping Map(Type type)
        {
            var pk = EntityInfo.Of(type).Pk;
            var flags = CreateFlags.None;
            if (pk != null && string.Equals(pk.Name, "Id", StringComparison.OrdinalIgnoreCase))
                flags = pk.IsDefined(typeof(SQLite.AutoIncrementAttribute), true) ? CreateFlags.ImplicitPK | CreateFlags.AutoIncPK : CreateFlags.ImplicitPK;
            var map = GetMapping(type, flags);
            if (pk != null && map.PK == null)
            {
                var column = map.FindColumnWithPropertyName(pk.Name);
                if (!column.Indices.Any(i => i.Unique))
                    column.Indices = column.Indices.Append(new IndexedAttribute(map.TableName + "_" + column.Name + "_key", 0) { Unique = true }).ToArray();
            }
            return map;
        }
    }
}

namespace SQLite.Net.Platform.XamarinAndroid
{
    public class SQLitePlatformAndroid : ISQLitePlatform
    {
    }
}
