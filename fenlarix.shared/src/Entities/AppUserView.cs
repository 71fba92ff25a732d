/*
 * SQLite row for the AppUsers table describing a user account: email, login, password-change and
 * creation dates, profile fields and social links. The password is persisted only as encrypted
 * bytes in CipheredPassword, written by SetPasswortEncrypted and read back by
 * GetPasswordDecrypted, both through an ICryptography the caller passes in.
 */
using System;
using SQLite.Net.Attributes;
using fenlarix.shared.BusinessLayer.Contracts;
using fenlarix.shared.Interfaces;

namespace fenlarix.shared.Entities
{
    /// <summary>
    /// User that can manage apps with agenda
    /// </summary>
	[Table("AppUsers")]
	public class AppUserView : IBusinessEntity, IRessourcePersistence, IFrequentChanging
    {
		[PrimaryKey]
		public virtual Guid id {
			get;
			set;
		}
		public virtual string Email { get; set; }
		/// <summary>
		/// Never store the password in the entity
		/// but store it encrypted. Use the associaten method
		/// </summary>
		/// <param name="password">Password.</param>
		public void SetPasswortEncrypted(string password, ICryptography cryptography){
			// The encrypted bytes replace any earlier CipheredPassword; the plain text is not
			// stored by this method.
			CipheredPassword = cryptography.Encrypt (password);
		}

		public virtual byte[] CipheredPassword { get; set; }

		public virtual DateTime LastLoginDate { get; set; }
		public virtual DateTime LastPasswordChangedDate { get; set; }
		public virtual DateTime CreationDate { get; set; }
		#region User data
		public virtual string Title { get; set; }
		public virtual string FirstName { get; set; }
		public virtual string LastName { get; set; }
		public virtual string Company { get; set; }
		public virtual string Description { get; set; }  
		public virtual string URL_Facebook { get; set; }
		public virtual string URL_Xing { get; set; }
		public virtual string URL_LinkedIn { get; set; }
		public virtual string URL_Twitter { get; set; }
		public virtual string Picture { get; set; }
		public virtual bool ShowPicture { get; set; }

		#endregion

		/// <summary>
		/// [Ignore] keeps Password out of the table, so a value set here is gone after the row is
		/// reloaded; only CipheredPassword persists.
		/// </summary>
		[Ignore]
		public virtual string Password { get; set; }

		public string GetPasswordDecrypted(ICryptography cryptography){
			// The ICryptography passed here must be able to read what Encrypt produced in
			// SetPasswortEncrypted; if CipheredPassword was never set, what comes back depends on
			// Decrypt.
			return cryptography.Decrypt (CipheredPassword);

		}
    }
}
