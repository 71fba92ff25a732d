/*
 * SQLite row for the InteractiveAnswers table: one device's answer to an interactive item, linked
 * by InteractiveItemID, with a SecretKey and DeviceID.
 */
using System;
using SQLite.Net.Attributes;
using fenlarix.shared.BusinessLayer.Contracts;
using SQLiteNetExtensions.Attributes;

namespace fenlarix.shared.Entities
{
	[Table("InteractiveAnswers")]
    public class InteractiveAnswerView :  IBusinessEntity
    {
		[PrimaryKey]
		public Guid id {

			get;
			set;
		}
		[ForeignKey(typeof(InteractiveItemView))]
		public Guid InteractiveItemID{ get;set;}
		public string SecretKey { get; set; }
		public string DeviceID { get; set; }
		/// <summary>
		/// TextBlob serialises Answer into the AnswerViewBlobbed text column instead of a table of
		/// its own.
		/// </summary>
		[TextBlob("AnswerViewBlobbed")]
		public AnswerView Answer { get; set; }

		public string AnswerViewBlobbed { get; set; }
    }
}
