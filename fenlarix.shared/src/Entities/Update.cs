/*
 * SQLite row for the Updates table recording one change: entity name and id, event id, the CRUD
 * kind, creation time, and flags for pending image work and completion. Entity and event ids are
 * strings here, not Guids.
 */
using System;
using SQLite.Net.Attributes;
using fenlarix.shared.BusinessLayer.Contracts;
using SQLiteNetExtensions.Attributes;
using fenlarix.shared.Interfaces;

namespace fenlarix.shared.Entities
{
	[Table("Updates")]
	public class Update : IBusinessEntity, IRessourcePersistence, IFrequentChanging
    {
		[PrimaryKey]
		public virtual Guid id {
			get;
			set;
		}
		public virtual string Enitiy { get;  set; }
		public virtual string EnitiyId { get;  set; }
		public virtual string EventId { get;  set; }
		public virtual CRUD CRUD { get;  set; }
		public virtual DateTime Created { get; set; }
		public virtual bool ImageUpdatePending { get; set; }
		public virtual bool UpdateIsFinished { get; set; }

    }
}
