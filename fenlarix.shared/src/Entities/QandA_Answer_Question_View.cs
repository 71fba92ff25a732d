/*
 * SQLite row for the AnswerQuestion table: one question text with a core-question flag, belonging
 * to a QandA_Answer_View through its foreign key.
 */
using System;
using SQLite.Net.Attributes;
using fenlarix.shared.BusinessLayer.Contracts;
using SQLiteNetExtensions.Attributes;

namespace fenlarix.shared.Entities
{
	[Table("AnswerQuestion")]
    public class QandA_Answer_Question_View :  IBusinessEntity
    {
		[PrimaryKey]
		public Guid id {

			get;
			set;
		}
		public string Text { get; set; }
		public bool IsCoreQuestion { get; set; }

		[ForeignKey(typeof(QandA_Answer_View))]
		public Guid FK_QandA_Answer_View { get; set; }
    }
}
