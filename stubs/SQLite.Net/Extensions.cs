// Replacement for SQLiteNetExtensions(.Async) (not served by NuGet): relationships and text blobs over sqlite-net-pcl.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Threading.Tasks;
using Newtonsoft.Json;
using SQLite.Net;
using SQLite.Net.Async;
using SQLiteNetExtensions.Attributes;

namespace SQLiteNetExtensions.Extensions
{
    /// <summary>Primary key, text blobs and relationships of one entity type, read once from its attributes.</summary>
    internal sealed class EntityInfo
    {
        private static readonly ConcurrentDictionary<Type, EntityInfo> Cache = new ConcurrentDictionary<Type, EntityInfo>();

        public readonly PropertyInfo Pk;
        public readonly List<(PropertyInfo Property, PropertyInfo Text)> Blobs = new List<(PropertyInfo, PropertyInfo)>();
        /// <summary>Fk is the child's key to this type for OneToMany, this type's key to Target for OneToOne.</summary>
        public readonly List<(PropertyInfo Property, Type Target, PropertyInfo Fk, bool Many, CascadeOperation Cascade)> Relations =
            new List<(PropertyInfo, Type, PropertyInfo, bool, CascadeOperation)>();

        public static EntityInfo Of(Type type)
        {
            return Cache.GetOrAdd(type, t => new EntityInfo(t));
        }

        private EntityInfo(Type type)
        {
            var properties = type.GetProperties();
            Pk = properties.FirstOrDefault(p => p.IsDefined(typeof(SQLite.PrimaryKeyAttribute), true));
            foreach (var property in properties)
            {
                var blob = property.GetCustomAttribute<TextBlobAttribute>(true);
                if (blob != null)
                    Blobs.Add((property, type.GetProperty(blob.TextProperty)));
                var relation = property.GetCustomAttribute<RelationshipAttribute>(true);
                if (relation == null)
                    continue;
                bool many = relation is OneToManyAttribute;
                // A OneToMany property's type is read only through its first generic argument, and
                // Load later creates that type and fills it through IList. An array property
                // therefore fails here, although SQLiteNetExtensions accepts arrays for OneToMany.
                var target = many ? property.PropertyType.GetGenericArguments()[0] : property.PropertyType;
                // The key is found only by its ForeignKey target type, never by a key name given
                // on the relationship attribute. For OneToOne it is looked for only on this type,
                // and First throws when nothing matches. SQLiteNetExtensions also takes a named
                // key and a key on the other side.
                var fk = (many ? target : type).GetProperties()
                    .First(p => p.GetCustomAttribute<ForeignKeyAttribute>(true)?.ForeignType == (many ? type : target));
                Relations.Add((property, target, fk, many, relation.CascadeOperations));
            }
        }
    }

    /// <summary>The work of the async operations, run under the connection's lock.</summary>
    internal static class Relations
    {
        public enum Mode { Insert, Replace, Update }

        private static string Quote(string name)
        {
            return "\"" + name + "\"";
        }

        /// <summary>Fills text blobs and relationship properties of a loaded object.</summary>
        public static void Load(SQLiteConnectionWithLock conn, object item, bool recursive)
        {
            var info = EntityInfo.Of(item.GetType());
            foreach (var blob in info.Blobs)
            {
                var text = (string)blob.Text.GetValue(item);
                blob.Property.SetValue(item, text == null ? null : JsonConvert.DeserializeObject(text, blob.Property.PropertyType));
            }
            foreach (var r in info.Relations)
            {
                var map = conn.Map(r.Target);
                var column = r.Many ? r.Fk.Name : EntityInfo.Of(r.Target).Pk.Name;
                var key = r.Many ? info.Pk.GetValue(item) : r.Fk.GetValue(item);
                var rows = conn.Query(map, "SELECT * FROM " + Quote(map.TableName) + " WHERE " + Quote(column) + " = ?", key);
                if (recursive && r.Cascade.HasFlag(CascadeOperation.CascadeRead))
                    foreach (var row in rows)
                        Load(conn, row, true);
                if (!r.Many)
                {
                    r.Property.SetValue(item, rows.FirstOrDefault());
                    continue;
                }
                var list = (IList)Activator.CreateInstance(r.Property.PropertyType);
                foreach (var row in rows)
                    list.Add(row);
                r.Property.SetValue(item, list);
            }
        }

        /// <summary>
        /// Writes text blobs and foreign keys into the object, stores it, and stores its related objects
        /// too when recursive (and cascading inserts); otherwise only the children's foreign keys are set.
        /// Rows that pointed at the object but are no longer in its list lose their foreign key.
        /// </summary>
        public static void Write(SQLiteConnectionWithLock conn, object item, Mode mode, bool recursive)
        {
            var info = EntityInfo.Of(item.GetType());
            foreach (var blob in info.Blobs)
            {
                var value = blob.Property.GetValue(item);
                blob.Text.SetValue(item, value == null ? null : JsonConvert.SerializeObject(value));
            }
            foreach (var r in info.Relations.Where(x => !x.Many))
            {
                var target = r.Property.GetValue(item);
                if (target == null)
                    continue;
                if (recursive && r.Cascade.HasFlag(CascadeOperation.CascadeInsert))
                    Write(conn, target, mode, true);
                r.Fk.SetValue(item, EntityInfo.Of(r.Target).Pk.GetValue(target));
            }
            conn.Map(item.GetType());
            if (mode == Mode.Update)
                conn.Update(item);
            else
                conn.Insert(item, mode == Mode.Replace ? "OR REPLACE" : "");
            var id = info.Pk.GetValue(item);
            foreach (var r in info.Relations.Where(x => x.Many))
            {
                var children = (IEnumerable)r.Property.GetValue(item);
                if (children == null)
                    continue;
                var map = conn.Map(r.Target);
                var childPk = EntityInfo.Of(r.Target).Pk;
                var keys = new List<object> { id }; // parameters of the unlink below: parent id, then the kept children's keys
                foreach (var child in children)
                {
                    r.Fk.SetValue(child, id);
                    if (recursive && r.Cascade.HasFlag(CascadeOperation.CascadeInsert))
                        Write(conn, child, mode, true);
                    else
                        conn.Execute("UPDATE " + Quote(map.TableName) + " SET " + Quote(r.Fk.Name) + " = ? WHERE " + Quote(childPk.Name) + " = ?", id, childPk.GetValue(child));
                    keys.Add(childPk.GetValue(child));
                }
                conn.Execute("UPDATE " + Quote(map.TableName) + " SET " + Quote(r.Fk.Name) + " = NULL WHERE " + Quote(r.Fk.Name) + " = ? AND "
                    + Quote(childPk.Name) + " NOT IN (" + string.Join(",", keys.Skip(1).Select(k => "?")) + ")", keys.ToArray());
            }
        }

        /// <summary>Deletes the object's row and, when recursive, the related objects it holds that cascade deletes.</summary>
        public static void Delete(SQLiteConnectionWithLock conn, object item, bool recursive)
        {
            var info = EntityInfo.Of(item.GetType());
            if (recursive)
                foreach (var r in info.Relations.Where(x => x.Cascade.HasFlag(CascadeOperation.CascadeDelete)))
                {
                    var value = r.Property.GetValue(item);
                    foreach (var related in r.Many ? (IEnumerable)value ?? new object[0] : new[] { value })
                        if (related != null)
                            Delete(conn, related, true);
                }
            var map = conn.Map(item.GetType());
            conn.Execute("DELETE FROM " + Quote(map.TableName) + " WHERE " + Quote(info.Pk.Name) + " = ?", info.Pk.GetValue(item));
        }

        public static void WriteAll(SQLiteConnectionWithLock conn, IEnumerable items, Mode mode, bool recursive)
        {
            conn.RunInTransaction(() =>
            {
                foreach (var item in items)
                    Write(conn, item, mode, recursive);
            });
        }
    }
}

namespace SQLiteNetExtensionsAsync.Extensions
{
    using SQLiteNetExtensions.Extensions;

    public static class ReadOperations
    {
        /// <summary>Rows of T (matching filter, if any) with their text blobs and related objects.</summary>
        public static Task<List<T>> GetAllWithChildrenAsync<T>(this SQLiteAsyncConnection conn, Expression<Func<T, bool>> filter = null,
            bool recursive = false) where T : class, new()
        {
            return conn.RunAsync(c =>
            {
                c.Map(typeof(T));
                var list = (filter == null ? c.Table<T>() : c.Table<T>().Where(filter)).ToList();
                foreach (var item in list)
                    Relations.Load(c, item, recursive);
                return list;
            });
        }
    }

    public static class WriteOperations
    {
        public static Task InsertWithChildrenAsync(this SQLiteAsyncConnection conn, object element, bool recursive = false)
        {
            return conn.RunAsync(c => Relations.WriteAll(c, new[] { element }, Relations.Mode.Insert, recursive));
        }

        public static Task InsertOrReplaceWithChildrenAsync(this SQLiteAsyncConnection conn, object element, bool recursive = false)
        {
            return conn.RunAsync(c => Relations.WriteAll(c, new[] { element }, Relations.Mode.Replace, recursive));
        }

        public static Task InsertOrReplaceAllWithChildrenAsync(this SQLiteAsyncConnection conn, IEnumerable elements, bool recursive = false)
        {
            return conn.RunAsync(c => Relations.WriteAll(c, elements, Relations.Mode.Replace, recursive));
        }

        /// <summary>Updates the row and the foreign keys of its related objects (not their other columns).</summary>
        public static Task UpdateWithChildrenAsync(this SQLiteAsyncConnection conn, object element)
        {
            return conn.RunAsync(c => Relations.WriteAll(c, new[] { element }, Relations.Mode.Update, false));
        }

        public static Task DeleteAsync(this SQLiteAsyncConnection conn, object element, bool recursive = false)
        {
            return DeleteAllAsync(conn, new[] { element }, recursive);
        }

        public static Task DeleteAllAsync(this SQLiteAsyncConnection conn, IEnumerable objects, bool recursive = false)
        {
            return conn.RunAsync(c => c.RunInTransaction(() =>
            {
                foreach (var item in objects)
                    Relations.Delete(c, item, recursive);
            }));
        }
    }
}
