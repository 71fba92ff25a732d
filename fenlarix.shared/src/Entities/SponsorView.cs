/*
 * SQLite row for the Sponsors table: a sponsor's name, address, URL and picture, tied to an event
 * by FK_Event, with virtual members for the rest.
 */
using System;
using SQLite.Net.Attributes;
using fenlarix.shared.BusinessLayer.Contracts;
using SQLiteNetExtensions.Attributes;
using fenlarix.shared.Interfaces;

namespace fenlarix.shared.Entities
{
	[Table("Sponsors")]
	public class SponsorView : IBusinessEntity, IRessourcePersistence, IFrequentChanging
    {
		[PrimaryKey]
		public virtual Guid id {
			get;
			set;
		}
		public virtual string Name { get; set; }
		public virtual string Address { get; set; }
		public virtual string URL { get; set; }
		public virtual string Picture { get; set; }
		[ForeignKey(typeof(EventView))]
		public Guid FK_Event { get; set; }

    }
}
