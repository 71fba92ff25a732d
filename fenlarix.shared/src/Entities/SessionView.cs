/*
 * SQLite row for the Sessions table describing one agenda session of an event: dates, title,
 * description, category, video link and the user's my-agenda flag and time. Related location,
 * tracks, speakers and documents are stored in different ways: location as a serialised copy plus
 * FK_Location, tracks as a cascading one-to-many, and speaker, document and track ids as Guid
 * lists serialised into text columns.
 */
using System;
using System.Collections.Generic;
using SQLite.Net.Attributes;
using fenlarix.shared.BusinessLayer.Contracts;
using SQLiteNetExtensions.Attributes;
using fenlarix.shared.Interfaces;

namespace fenlarix.shared.Entities
{
	[Table("Sessions")]
	public class SessionView : IBusinessEntity, IFrequentChanging
	{
		[PrimaryKey]
		public Guid id {
			get;
			set;
		}

		public DateTime Startdate { get; set; }
		public DateTime Enddate { get; set; }
		public string Title { get; set; }
		public string Description { get; set; }
		public string Category { get; set; }
		public DateTime LastUpdated { get; set; }
		[ForeignKey(typeof(LocationView))]
		public Guid FK_Location { get; set; }

		/// <summary>
		/// LocationObj is serialised into locationObjectBlobbed, so this copy is not refreshed when
		/// the Locations row changes.
		/// </summary>
		[TextBlob("locationObjectBlobbed")]
		public LocationView LocationObj {
			get ;
			set;
		}

		public string locationObjectBlobbed { get; set; }
		[OneToMany(CascadeOperations = CascadeOperation.All)]
		public List<TrackView> Tracks { get; set; }

		[TextBlob ("trackIDBlobbed")]
		public List<Guid> FK_Tracks { get; set; }
		public string trackIDBlobbed { get; set; }
		/// <summary>
		/// Speakers and Documents are [Ignore]d, so after loading they hold only what other code
		/// fills in from FK_Speaker and FK_Documents.
		/// </summary>
		[Ignore]
		public List<UserView> Speakers { get; set; }
		[TextBlob ("speakerIDBlobbed")]
		public List<Guid> FK_Speaker { get; set; }
		public string speakerIDBlobbed { get; set; }
		[Ignore]
		public List<DocumentView> Documents { get; set; }

		[TextBlob ("documentIDBlobbed")]
		public List<Guid> FK_Documents { get; set; }
		public string documentIDBlobbed { get; set; }
		[ForeignKey(typeof(EventView))]
		public Guid FK_Event { get; set; }
		public string Video_URL { get; set; }
		public bool IsInMyAgenda { get; set; }
		public DateTime MyAgendaTimestamp { get; set; }

		/// <summary>
		/// Speakers and Documents start as empty lists so callers can add without a null check;
		/// Tracks and the Guid lists start null.
		/// </summary>
		public SessionView () {
			Speakers = new List<UserView> ();
			Documents = new List<DocumentView> ();
		}

	}
}
