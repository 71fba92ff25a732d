/*
 * SQLite row for the Informations table holding an event's information page: title, HTML
 * description and salutation, and separate hyperlink text for phone and tablet layouts, tied to
 * the event by FK_Event.
 */
using System;
using SQLite.Net.Attributes;
using fenlarix.shared.BusinessLayer.Contracts;
using SQLiteNetExtensions.Attributes;

namespace fenlarix.shared.Entities
{
	[Table("Informations")]
	public class InformationView: IBusinessEntity
	{
		[PrimaryKey]
		public Guid id {
			get;
			set;
		}
		public string Title { get; set; }
		public string DescriptionHTML { get; set; }
		public string HyperlinkRTFPhone { get; set; }
		public string HyperlinkRTFTablet { get; set; }
		public string SalutationHTML { get; set; }
		[ForeignKey(typeof(EventView))]
		public Guid FK_Event  { get; set; }
	}
}
