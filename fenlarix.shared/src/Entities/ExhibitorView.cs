/*
 * Maps an exhibitor row of the "Exhibitors" table, tied to one event and one location through Guid
 * foreign keys.
 */
using System;
using SQLiteNetExtensions.Attributes;
using SQLite.Net.Attributes;
using Newtonsoft.Json;
using fenlarix.shared.BusinessLayer.Contracts;

namespace fenlarix.shared.Entities
{
    [Table("Exhibitors")]
    public class ExhibitorView : IBusinessEntity, IRessourcePersistence, IFrequentChanging
    {
        [PrimaryKey]
        public Guid id { get; set; }
        public string Name { get; set; }
        public string Address { get; set; }
        public string URL { get; set; }
        public string Picture { get; set; }
        public string Stand_Number { get; set; }
        public string Description { get; set; }

        [ForeignKey(typeof(EventView))]
        public Guid FK_Event { get; set; }

        /// <summary>
        /// A serialized copy of the location is stored as text in locationObjectBlobbed next to the
        /// FK_Location key, so the embedded copy does not follow later changes to the location row.
        /// </summary>
        [TextBlob("locationObjectBlobbed")]
        public AppLocationView locationObj { get; set; }
        public string locationObjectBlobbed { get; set; }
        [ForeignKey(typeof(AppLocationView))]
        public Guid FK_Location { get; set; }

    }
}
