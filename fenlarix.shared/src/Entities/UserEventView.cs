/*
 * Three SQLite link tables, each keyed by a Guid id and carrying a SortNumber for ordering:
 * UserEventRelations pairs a user with an event, PersonEventRelations pairs a PersonView with an
 * FK_EventId, and UserSessionRelations pairs a user with a session and its event. Each row holds
 * only ids, so the linked entities are looked up separately.
 */
using System;
using SQLite.Net.Attributes;
using fenlarix.shared.BusinessLayer.Contracts;
using fenlarix.shared.Interfaces;
using SQLiteNetExtensions.Attributes;

namespace fenlarix.shared.Entities
{
	[Table ("UserEventRelations")]
	public class UserEventView : IBusinessEntity, IFrequentChanging, IRessourcePersistence
	{
		[PrimaryKey, AutoIncrement]
		public Guid id {
			get;
			set;
		}

		[ForeignKey (typeof(UserView))]
		public virtual Guid FK_UserId {
			get;
			set;
		}
		[ForeignKey (typeof(EventView))]
		public virtual Guid FK_EventId {
			get;
			set;
		}

		/// <summary>
		/// SortNumber orders the user's entries; this class does not check it for gaps or
		/// duplicates.
		/// </summary>
		public virtual int SortNumber {
			get;
			set;
		}
	}





	[Table ("PersonEventRelations")]
	public class PersonEventView : IBusinessEntity, IFrequentChanging, IRessourcePersistence
	{
		[PrimaryKey, AutoIncrement]
		public Guid id {
			get;
			set;
		}

		[ForeignKey (typeof(PersonView))]
		public virtual Guid FK_PersonId {
			get;
			set;
		}
		[ForeignKey (typeof(UserView))]
		public virtual Guid FK_EventId {
			get;
			set;
		}

		public virtual int SortNumber {
			get;
			set;
		}
	}

	[Table ("UserSessionRelations")]
	public class UserSessionView : IBusinessEntity, IFrequentChanging, IRessourcePersistence
	{
		[PrimaryKey, AutoIncrement]
		public Guid id {
			get;
			set;
		}
		[ForeignKey (typeof(UserView))]
		public virtual Guid FK_UserId {
			get;
			set;
		}
		[ForeignKey (typeof(EventView))]
		public virtual Guid FK_EventId {
			get;
			set;
		}
		/// <summary>
		/// The row keeps FK_EventId as well as FK_SessionId, so a user's sessions can be filtered
		/// by event without reading SessionView.
		/// </summary>
		[ForeignKey (typeof(SessionView))]
		public virtual Guid FK_SessionId {
			get;
			set;
		}

		public virtual int SortNumber {
			get;
			set;
		}
	}
}
