/*
 * SQLite row for the QandAGroupView table: a Q&A group's name, moderator and the most questions it
 * takes.
 */
using System;
using SQLite.Net.Attributes;
using fenlarix.shared.BusinessLayer.Contracts;
using SQLiteNetExtensions.Attributes;

namespace fenlarix.shared.Entities
{
	[Table("QandAGroupView")]
    public class QandA_GroupView : IBusinessEntity
    {
		[PrimaryKey]
		public Guid id {
			get;
			set;
		}
		public string Group_Name { get; set; }
		public int MaxQuestionCount { get; set; }
		public string Moderator { get; set; }
    }
}
