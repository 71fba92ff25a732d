/*
 * Keyed by Guid, this row stores a download timestamp as a string, not as a DateTime.
 */
using System;
using SQLiteNetExtensions.Attributes;
using SQLite.Net.Attributes;

namespace fenlarix.shared.Entities
{
    public class LastDownloadTime
    {
        [PrimaryKey]
        public Guid Id { get; set; }

        public string LastDownloadDateTime { get; set; }
    }
}
