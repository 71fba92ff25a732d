/*
 * SQLite row for the Evaluates table: an evaluation with an EvaluateType and Title, tied to an
 * event by EventID, whose Groups are read, saved and deleted with it through a cascading
 * one-to-many.
 */
using System;
using System.Collections.Generic;
using SQLite.Net.Attributes;
using fenlarix.shared.BusinessLayer.Contracts;
using SQLiteNetExtensions.Attributes;

namespace fenlarix.shared.Entities
{
	[Table("Evaluates")]
    public class EvaluateView : IBusinessEntity
    {
		[PrimaryKey]
		public Guid id {

			get;
			set;
		}

		[ForeignKey(typeof(EventView))]
		public Guid EventID { get; set; }
		public EvaluateType Type { get; set; }
		public string Title { get; set; }
		[OneToMany(CascadeOperations = CascadeOperation.All)]
		public List<GroupView> Groups { get; set; }
    }
}
