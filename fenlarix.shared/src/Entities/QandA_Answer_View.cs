/*
 * SQLite row for the QandAAnswers table: one submitted answer set for a Q&A group, with moderator
 * and device id, whose Questions cascade with it as a one-to-many.
 */
using System;
using System.Collections.Generic;
using SQLite.Net.Attributes;
using fenlarix.shared.BusinessLayer.Contracts;
using SQLiteNetExtensions.Attributes;

namespace fenlarix.shared.Entities
{
	[Table("QandAAnswers")]
    public class QandA_Answer_View :  IBusinessEntity
    {
		[PrimaryKey]
		public Guid id {

			get;
			set;
		}
		[ForeignKey(typeof(QandA_GroupView))]
		public Guid FK_Group_ID { get; set; }
		public string Moderator { get; set; }
		public string Device_ID { get; set; }
		[OneToMany(CascadeOperations = CascadeOperation.All)]
		public List<QandA_Answer_Question_View> Questions { get; set; }
    }
}
