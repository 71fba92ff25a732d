/*
 * Maps a document row of the "Documents" table, keyed to one event, one speaker and one session by
 * Guid foreign keys.
 */
using System;
using SQLiteNetExtensions.Attributes;
using SQLite.Net.Attributes;
using Newtonsoft.Json;
using fenlarix.shared.BusinessLayer.Contracts;

namespace fenlarix.shared.Entities
{
	[Table("Documents")]
	public class DocumentView : IBusinessEntity, IFrequentChanging, IRessourcePersistence
	{
		[PrimaryKey]
		public Guid id { get; set; }
		public String Description { get; set; }
		public String Hyperlink { get; set; }
		public String Title { get; set; }
		public String Type { get; set; }
		public int Size { get; set; }

		[ForeignKey(typeof(UserView))]
		public Guid SpeakerId { get; set; }

		/// <summary>
		/// Besides the SpeakerId key, a full copy of the speaker is serialized as text into
		/// speakerObjectBlobbed. The same holds for the session copy below, so each copy can differ
		/// from the row its key points to.
		/// </summary>
		[TextBlob("speakerObjectBlobbed")]
		public UserView SpeakerObj { get; set; }
		public String speakerObjectBlobbed { get; set; }

		[ForeignKey(typeof(SessionView))]
		public Guid SessionId { get; set; }

		[TextBlob("sessionObjectBlobbed")]
		public SessionView SessionObj { get; set; }
		public String sessionObjectBlobbed { get; set; }

		public DateTime LastUpdated { get; set; }

		[ForeignKey(typeof(EventView))]
		public Guid FK_Event { get; set; }
	}
}
