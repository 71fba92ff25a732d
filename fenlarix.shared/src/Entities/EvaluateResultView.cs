/*
 * SQLite row for the EvaluateResults table: one result of an evaluation, linked by EvaluateID and
 * carrying a Target Guid, whose Answers the extension library's with-children calls read, insert
 * and delete along with it.
 */
using System;
using System.Collections.Generic;
using SQLite.Net.Attributes;
using fenlarix.shared.BusinessLayer.Contracts;
using SQLiteNetExtensions.Attributes;

namespace fenlarix.shared.Entities
{
	[Table("EvaluateResults")]
    public class EvaluateResultView :  IBusinessEntity
    {
		[PrimaryKey]
		public Guid id {

			get;
			set;
		}

		[OneToMany(CascadeOperations = CascadeOperation.All)]
		public List<AnswerView> Answers{ get; set; }

		[ForeignKey(typeof(EvaluateView))]
		public Guid EvaluateID { get; set; }
		public Guid Target { get; set; }
    }
}
