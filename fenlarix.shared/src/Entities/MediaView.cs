/*
 * SQLite row for the Media table: a single URL tied to an event by FK_Event, marked with the
 * resource-persistence and frequent-change interfaces.
 */
using System;
using SQLite.Net.Attributes;
using fenlarix.shared.BusinessLayer.Contracts;
using SQLiteNetExtensions.Attributes;
using fenlarix.shared.Interfaces;

namespace fenlarix.shared.Entities
{
	[Table("Media")]
	public class MediaView : IBusinessEntity, IRessourcePersistence, IFrequentChanging
    {
		[PrimaryKey]
		public Guid id {
			get;
			set;
		}
		public string URL { get; set; }
		[ForeignKey(typeof(EventView))]
		public Guid FK_Event{ get; set; }
    }
}
