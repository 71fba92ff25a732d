// Replacement for the SQLite.Net-PCL and SQLiteNetExtensions attributes (not served by NuGet), mapped onto sqlite-net-pcl's.
using System;

namespace SQLite.Net.Attributes
{
    /// <summary>Table name; sqlite-net-pcl reads derived table attributes.</summary>
    public class TableAttribute : SQLite.TableAttribute
    {
        public TableAttribute(string name) : base(name) { }
    }

    /// <summary>
    /// Primary key. sqlite-net-pcl looks only for its own attribute, so SQLiteConnectionWithLock.Map
    /// turns this one into its ImplicitPK flag (or a unique index when the key is not named Id).
    /// </summary>
    public class PrimaryKeyAttribute : SQLite.PrimaryKeyAttribute { }

    /// <summary>On a Guid primary key: a new Guid is given on insert when the id is empty.</summary>
    public class AutoIncrementAttribute : SQLite.AutoIncrementAttribute { }

    public class IgnoreAttribute : SQLite.IgnoreAttribute { }
}

namespace SQLiteNetExtensions.Attributes
{
    [Flags]
    public enum CascadeOperation
    {
        None = 0,
        CascadeRead = 1,
        CascadeInsert = 2,
        CascadeDelete = 4,
        All = CascadeRead | CascadeInsert | CascadeDelete
    }

    /// <summary>Relationship properties are not columns, so they derive from the ORM's ignore attribute.</summary>
    public abstract class RelationshipAttribute : SQLite.IgnoreAttribute
    {
        public CascadeOperation CascadeOperations { get; set; }
    }

    /// <summary>List of children found by the child's foreign key to this type.</summary>
    public class OneToManyAttribute : RelationshipAttribute { }

    /// <summary>Single object found by this type's foreign key to the property's type.</summary>
    public class OneToOneAttribute : RelationshipAttribute { }

    /// <summary>Foreign key column (indexed) pointing at the primary key of ForeignType.</summary>
    public class ForeignKeyAttribute : SQLite.IndexedAttribute
    {
        public ForeignKeyAttribute(Type foreignType)
        {
            ForeignType = foreignType;
        }

        public Type ForeignType { get; private set; }
    }

    /// <summary>Property kept as JSON in the string property named TextProperty.</summary>
    public class TextBlobAttribute : SQLite.IgnoreAttribute
    {
        public TextBlobAttribute(string textProperty)
        {
            TextProperty = textProperty;
        }

        public string TextProperty { get; private set; }
    }
}
