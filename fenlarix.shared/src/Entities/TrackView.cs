/*
 * SQLite row for the Tracks table: a named track with an int Color, a day and a left-to-right
 * display order, tied to both an event and a session by foreign key.
 */
using System;
using SQLite.Net.Attributes;
using fenlarix.shared.BusinessLayer.Contracts;
using SQLiteNetExtensions.Attributes;
using fenlarix.shared.Interfaces;

namespace fenlarix.shared.Entities
{
	[Table("Tracks")]
	public class TrackView : IBusinessEntity, IFrequentChanging
    {
		[PrimaryKey]
		public Guid id {
			get;
			set;
		}
		public string Name { get; set; }
		public int Color { get; set; }
		public DateTime Day { get; set; }
		/// <summary>
		/// OrderLeftToRight is stored as given; this class does not check it for gaps or
		/// duplicates.
		/// </summary>
		public int OrderLeftToRight { get; set; }
		[ForeignKey(typeof(EventView))]
		public Guid FK_Event { get; set; }
		[ForeignKey(typeof(SessionView))]
		public Guid FK_Session { get; set; }
		public DateTime LastUpdated { get; set; }
    }
}
