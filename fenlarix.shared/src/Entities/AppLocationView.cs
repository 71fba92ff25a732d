/*
 * Maps a location row of the "AppLocations" table, tied to one event through FK_Event, with
 * coordinates held as strings rather than numbers.
 */
using System;
using SQLiteNetExtensions.Attributes;
using SQLite.Net.Attributes;
using Newtonsoft.Json;
using fenlarix.shared.BusinessLayer.Contracts;

namespace fenlarix.shared.Entities
{
	[Table("AppLocations")]
	public class AppLocationView : IBusinessEntity, IRessourcePersistence, IFrequentChanging
	{
		[PrimaryKey]
		public Guid id { get; set; }
		public String Name { get; set; }
		public String Picture { get; set; }
		public String Description { get; set; }
		public String Longitude { get; set; }
		public String Latitude { get; set; }
		/// <summary>
		/// An integer position value kept alongside the location's data.
		/// </summary>
		public int Order { get; set; }
		[ForeignKey(typeof(EventView))]
		public Guid FK_Event { get; set; }
	}
}
