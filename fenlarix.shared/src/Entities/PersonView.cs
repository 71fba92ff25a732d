/*
 * SQLite row for the Persons table describing a person's profile: names, contact and company,
 * description, picture and social links, plus an update time and a sort position. It also
 * implements IUser alongside the persistence interfaces.
 */
using System;
using SQLite.Net.Attributes;
using fenlarix.shared.BusinessLayer.Contracts;
using SQLiteNetExtensions.Attributes;
using fenlarix.shared.Interfaces;

namespace fenlarix.shared.Entities
{
	[Table("Persons")]
	public class PersonView : IBusinessEntity, IRessourcePersistence, IFrequentChanging, IUser
    {
		[PrimaryKey]
		public Guid id {
			get;
			set;
		}
		public string Title { get; set; }
		public string FirstName { get; set; }
		public string LastName { get; set; }
		/// <summary>
		/// FullName is its own column, not computed from FirstName and LastName, so whoever writes
		/// the row must keep it in step.
		/// </summary>
		public string FullName { get; set; }
		public string Email { get; set; }
		public string Company { get; set; }
		public string Description { get; set; }
		public string Picture { get; set; }
		public bool ShowPicture { get; set; }
		public string URL_Facebook { get; set; }
		public string URL_Twitter { get; set; }
		public string URL_LinkedIn { get; set; }
		public string URL_Xing { get; set; }

		public DateTime LastUpdated { get; set; }
		public int SortNumber { get; set; }

    }
}
