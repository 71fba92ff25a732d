/*
 * Maps a person row of the "Users" table, implementing IUser. Most members are virtual, so
 * subclasses can override them. FK_Session and SortNumber are not virtual.
 */
using fenlarix.shared.BusinessLayer.Contracts;
using SQLite.Net.Attributes;
using System;
using SQLiteNetExtensions.Attributes;
using Newtonsoft.Json;
using fenlarix.shared.Interfaces;

namespace fenlarix.shared.Entities
{
	[Table("Users")]
	public class UserView : IBusinessEntity, IRessourcePersistence, IFrequentChanging, IUser
	{
		[PrimaryKey]
		public virtual Guid id { get; set; }
		public virtual String Title { get; set; }
		public virtual String FirstName { get; set; }
		public virtual String LastName { get; set; }
		public virtual String FullName { get; set; }
		public virtual String Company { get; set; }
		public virtual String Picture { get; set; }
		public virtual Boolean ShowPicture { get; set; }
		public virtual String ClientDeviceId { get; set; }
		/// <summary>
		/// SpeakerHelper.IsSpeaker identifies a user by exact, case-sensitive equality of this
		/// field.
		/// </summary>
		public virtual String Email { get; set; }
		public virtual String Description { get; set; }
		/// <summary>
		/// Ten independent boolean tag columns, Tag0 through Tag9, with no meaning assigned here.
		/// </summary>
		public virtual Boolean Tag0 { get; set; }
		public virtual Boolean Tag1 { get; set; }
		public virtual Boolean Tag2 { get; set; }
		public virtual Boolean Tag3 { get; set; }
		public virtual Boolean Tag4 { get; set; }
		public virtual Boolean Tag5 { get; set; }
		public virtual Boolean Tag6 { get; set; }
		public virtual Boolean Tag7 { get; set; }
		public virtual Boolean Tag8 { get; set; }
		public virtual Boolean Tag9 { get; set; }

		public virtual String XingId { get; set; }
		public virtual Boolean XingConnected { get; set; }
		public virtual String XingSearching { get; set; }
		public virtual String XingProviding { get; set; }

		public virtual String URL_Facebook { get; set; }
		public virtual String URL_Twitter { get; set; }
		public virtual String URL_LinkedIn { get; set; }
		public virtual String URL_Xing { get; set; }

        /// <summary>
        /// A single Guid, so each row refers to at most one session.
        /// </summary>
        [ForeignKey(typeof(SessionView))]
		public Guid FK_Session { get; set; }
		public int SortNumber { get; set; }

	}
}
