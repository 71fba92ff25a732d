/*
 * Declares four marker attributes that hold no data and have only empty constructors; nothing here
 * reads them, and they are separate from the SQLite.Net.Attributes types the data layer imports.
 */
using System;
using System.Linq.Expressions;

namespace fenlarix.shared.DataLayer.SQLite
{
    public class PrimaryKeyAttribute : Attribute
    {
        public PrimaryKeyAttribute()
        {

        }
    }

    public class AutoIncrementAttribute : Attribute
    {
        public AutoIncrementAttribute()
        {

        }
    }

    public class IndexedAttribute : Attribute
    {
        public IndexedAttribute()
        {

        }
    }

    public class IgnoreAttribute : Attribute
    {
        public IgnoreAttribute()
        {

        }
    }
}
