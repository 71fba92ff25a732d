/*
 * SQLite row for the Locations table: a room and area name with description and last-update time,
 * tied to an event by FK_Event.
 */
using System;
using SQLite.Net.Attributes;
using fenlarix.shared.BusinessLayer.Contracts;
using SQLiteNetExtensions.Attributes;

namespace fenlarix.shared.Entities
{
	[Table("Locations")]
	public class LocationView: IBusinessEntity
	{
		[PrimaryKey]
		public Guid id {
			get;
			set;
		}
		public string RoomName { get; set; }
		public string AreaName{ get; set; }
		public DateTime LastUpdated { get; set; }
		public string Description { get; set; }
		[ForeignKey(typeof(EventView))]
		public Guid FK_Event { get; set; }
    }
}
