/*
 * SQLite row for the AppMapLocations table: an address with latitude and longitude kept as
 * strings, linked to its event through FK_Event.
 */
using System;
using SQLite.Net.Attributes;
using fenlarix.shared.BusinessLayer.Contracts;
using SQLiteNetExtensions.Attributes;

namespace fenlarix.shared.Entities
{
	[Table("AppMapLocations")]
	public class AppMapLocationView: IBusinessEntity
	{
		[PrimaryKey]
		public Guid id {
			get;
			set;
		}
		public string Address { get; set; }
		public string Longitude { get; set; }
		public string Latitude { get; set; }
		[ForeignKey(typeof(EventView))]
		public Guid FK_Event  { get; set; }
	}
}
