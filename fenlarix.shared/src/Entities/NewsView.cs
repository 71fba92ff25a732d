/*
 * SQLite row for the News table: a headline, text, picture and time for an item tied to an event
 * by FK_Event.
 */
using System;
using SQLite.Net.Attributes;
using fenlarix.shared.BusinessLayer.Contracts;
using fenlarix.shared.Interfaces;
using SQLiteNetExtensions.Attributes;

namespace fenlarix.shared.Entities
{
	[Table("News")]
    public class NewsView : IBusinessEntity, IRessourcePersistence , IFrequentChanging
    {
		[PrimaryKey]
		public Guid id {
			get;
			set;
		}
		public string Headline { get; set; }
		public string Text { get; set; }
		public string Picture { get; set; }
		public DateTime Time { get; set; }
		/// <summary>
		/// IsPush is stored with the item; this class does not act on it.
		/// </summary>
		public bool IsPush { get; set; }
		[ForeignKey(typeof(EventView))]
		public Guid FK_Event { get; set; }
    }
}
