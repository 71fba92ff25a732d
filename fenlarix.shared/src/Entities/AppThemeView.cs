/*
 * One SQLite row of the AppTheme table holding per-conference app settings: name, Android bar
 * label and language, boolean switches for features such as chat, document export, registration
 * and push, keys for push, messaging and app-analytics services, and background and logo image
 * file names, keyed by a Guid id.
 */
using System;
using SQLite.Net.Attributes;
using fenlarix.shared.BusinessLayer.Contracts;
using SQLiteNetExtensions.Attributes;

namespace fenlarix.shared.Entities
{
	[Table("AppTheme")]
	public class AppThemeView : IBusinessEntity
    {
		[PrimaryKey]
		public Guid id {
			get;
			set;
		}
		public string ConferenceName { get; set; }
		public string AppBarLabelAndroid { get; set; }
		public string Language { get; set; }
		public bool DocumentExportAllowed { get; set; }
		public bool ShowSpeakerPicturesInAgenda { get; set; }
		public bool OpenEmailApplicationOnEmailClick { get; set; }
		public bool ShowDocumentsInEventMenu { get; set; }
		public bool ChatEnabled { get; set; }
		public bool ForgotPasswordEnabled { get; set; }
		public bool IntroSlidesAndRegistrationEnabled { get; set; }
		public bool UploadProfilePictureEnabled { get; set; }
		public bool ShowEventlistMenuButton { get; set; }
		public bool ShowEventlistFeedbackButton { get; set; }
		public bool IsPushActive { get; set; }
		/// <summary>
		/// The service keys and secrets below are ordinary string columns of this table.
		/// </summary>
		public string UaProductionKey { get; set; }
		public string UaProductionSecret { get; set; }
		public string AndroidSenderId { get; set; }
		public string PubnubPublishKey { get; set; }
		public string PubnubSubscriptionKey { get; set; }
		public string AppCenterIosKey { get; set; }
		public string AppCenterAndroidKey { get; set; }
		/// <summary>
		/// C1 through T3 are plain strings; nothing in this class checks their format.
		/// </summary>
		public string C1 { get; set; }
		public string T1 { get; set; }
		public string C2 { get; set; }
		public string T2 { get; set; }
		public string C3 { get; set; }
		public string T3 { get; set; }
		/// <summary>
		/// LastDownloadTime is a string, not a DateTime, so any parsing or comparing of it happens
		/// outside this class.
		/// </summary>
		public string LastDownloadTime { get; set; }
		public string BackgroundImageFilename { get; set; }
		public string CustomerLogoImageFilename { get; set; }
    }
}
