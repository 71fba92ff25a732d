/*
 * SQLite row for the InteractiveItems table: a named item with a SecretKey whose question and
 * event are kept inside the row.
 */
using System;
using SQLite.Net.Attributes;
using fenlarix.shared.BusinessLayer.Contracts;
using SQLiteNetExtensions.Attributes;

namespace fenlarix.shared.Entities
{
	[Table("InteractiveItems")]
    public class InteractiveItemView : IBusinessEntity
    {
		[PrimaryKey]
		public Guid id {

			get;
			set;
		}
		public string Name { get; set; }
		/// <summary>
		/// Content and EventObj are each serialised into their paired Blobbed string column, which
		/// must remain a settable property for the library to fill.
		/// </summary>
		[TextBlob("QuestionViewBlobbed")]
		public QuestionView Content { get; set; }
		public string SecretKey { get; set; }

		public string QuestionViewBlobbed { get; set; }

		[TextBlob("EventViewBlobbed")]
		public EventView EventObj { get; set; }

		public string EventViewBlobbed { get; set; }
     }
}
