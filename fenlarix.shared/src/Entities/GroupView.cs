/*
 * SQLite row for the Groups table: a text-labelled group inside an evaluation, linked by
 * FK_Evaluate, whose Questions cascade with it as a one-to-many.
 */
using System;
using System.Collections.Generic;
using SQLite.Net.Attributes;
using fenlarix.shared.BusinessLayer.Contracts;
using SQLiteNetExtensions.Attributes;

namespace fenlarix.shared.Entities

{
	[Table("Groups")]
    public class GroupView :  IBusinessEntity
    {
		[PrimaryKey]
		public Guid id {

			get;
			set;
		}
		public string Text { get; set; }


		[ForeignKey(typeof(EvaluateView))]
		public Guid FK_Evaluate { get; set; }

		[OneToMany(CascadeOperations = CascadeOperation.All)]
		public List<QuestionView> Questions { get; set; }

    }
}
