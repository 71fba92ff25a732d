/*
 * SQLite row for the EventNotifications table: a sent notification's time and content, tied to an
 * event by FK_Event.
 */
using System;
using SQLite.Net.Attributes;
using fenlarix.shared.BusinessLayer.Contracts;
using SQLiteNetExtensions.Attributes;

namespace fenlarix.shared.Entities
{
	[Table("EventNotifications")]
    public class EventNotificationView : IBusinessEntity
    {
		[PrimaryKey]
		public Guid id {
			get;
			set;
		}

		public DateTime Sent { get; set; }
		public string Content { get; set; }
		[ForeignKey(typeof(EventView))]
		public Guid FK_Event  { get; set; }
		/// <summary>
		/// CascadeOperation.All lets the with-children calls read, insert and delete the linked
		/// event together with this row.
		/// </summary>
		[OneToOne(CascadeOperations = CascadeOperation.All)]
		public EventView eventObj { get; set; }
    }
}
