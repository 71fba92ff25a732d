/*
 * Offers a "connect" menu for a speaker or a participant in a dialog and opens the chosen channel.
 * The constructor wraps the person in a SocialMediaInfo. OnCreateDialog builds a titled list from
 * FetchListOfSocialMedia. The click handler rebuilds the same list to map the tapped position back
 * to its entry, then starts a chat, an email chooser or a web view. The static helpers let other
 * screens count a person's options before they create the dialog.
 */
using System;
using System.Collections.Generic;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;
using fenlarix.shared;
using fenlarix.shared.DataAccessLayer;
using fenlarix.shared.Entities;
using fenlarix.shared.Interfaces;
using Newtonsoft.Json;

namespace fenlaRix.droid
{
	public class ConnectAlertDialogFragment : DialogFragment
	{
		/// <summary>
		/// Tag passed to FragmentManager when the dialog is shown, as
		/// SessionDetailsSpeakerListFragment does.
		/// </summary>
		public const string CONNECT_DIALOG_TAG = "ConnectDialog";

		public enum ConnectType {Speaker, Participant};

		/// <summary>
		/// Holds whichever person the public constructor received and supplies the title name and
		/// the chat partner id; of _speaker and _participant only the one matching _type is set.
		/// </summary>
		readonly IUser _generalUserObject;
		readonly AppUserView _appUserView;
		readonly ConnectType _type;
		readonly PersonView _participant;
		readonly UserView _speaker;
		readonly EventView _event;
		readonly SocialMediaInfo _socialMediaInfo;

		readonly Android.Graphics.Typeface _dialogTitleFontTypeface;

		FragmentActivity _activity;
		AlertDialog _alertDialog;

		/// <summary>
		/// Both public constructors run the private one first for the shared fields, then set the
		/// person-specific ones.
		/// </summary>
		public ConnectAlertDialogFragment (UserView speaker, AppUserView appUserView, EventView eventView, Android.Graphics.Typeface dialogTitleFontTypeface) : this (appUserView, eventView, dialogTitleFontTypeface) {
			_generalUserObject = speaker;
			_speaker = speaker;
			_type = ConnectType.Speaker;
			_socialMediaInfo = new SocialMediaInfo (speaker);
		}
		public ConnectAlertDialogFragment (PersonView participant, AppUserView appUserView, EventView eventView, Android.Graphics.Typeface dialogTitleFontTypeface) : this (appUserView, eventView, dialogTitleFontTypeface) {
			_generalUserObject = participant;
			_participant = participant;
			_type = ConnectType.Participant;
			_socialMediaInfo = new SocialMediaInfo (participant);
		}
		private ConnectAlertDialogFragment (AppUserView appUserView, EventView eventView, Android.Graphics.Typeface dialogTitleFontTypeface)
		{
			_appUserView = appUserView;

			_event = eventView;
			_dialogTitleFontTypeface = dialogTitleFontTypeface;
		}


		public override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);
			// Cached here because OnCreateDialog and the click handler both use this activity for
			// inflating, intents and the chat helper.
			_activity = this.Activity;
		}
		public override Android.App.Dialog OnCreateDialog (Bundle savedInstanceState)
		{
			_alertDialog = new AlertDialog.Builder (_activity, 2131558796).Create ();

			View customView = _activity.LayoutInflater.Inflate (Resource.Layout.ConnectAlertDialog, null);

			// The inflated layout carries the title text and becomes the dialog's custom title.
			var title = customView.FindViewById<TextView> (Resource.Id.textviewTitleConnectAlertDialog);
			// The title is the full name followed directly by the configured suffix string.
			title.Text = _generalUserObject.FullName + StringConfig.connect_popup_title;
			title.TextSize = 15;
			title.SetTypeface (_dialogTitleFontTypeface, Android.Graphics.TypefaceStyle.Bold);
			_alertDialog.SetCustomTitle (customView);

			ListView listView = new ListView (_activity);
			listView.SetDrawSelectorOnTop (true);
			listView.SetSelector (Resource.Drawable.SelectorTouch);
			// The adapter and the click handler both build their list with FetchListOfSocialMedia
			// from the same _socialMediaInfo, so a tapped position indexes the same entry in both.
			listView.Adapter = new AlertListViewAdapter (_activity, FetchListOfSocialMedia(_socialMediaInfo));
			listView.ItemClick += SocialMediaListViewOnItemClick;
			_alertDialog.SetView (listView);

			// The dialog is shown here before being returned to the fragment framework.
			_alertDialog.Show ();
			return _alertDialog;
		}

		async void SocialMediaListViewOnItemClick (object sender, AdapterView.ItemClickEventArgs e) {
			// Rebuilt on each click, so positions line up with the adapter only while ChatEnabled
			// and the person's data still give the same list.
			List <string> socialMediaList = FetchListOfSocialMedia(_socialMediaInfo);
			// Serialized once and passed to every web-view branch.
			string socialMediaInfoJson = JsonConvert.SerializeObject (_socialMediaInfo);
			// The chat entry is matched by its configured caption. The channel with this person is
			// fetched or created first, then the chat room opens with both the app user and the
			// channel as JSON.
			if (socialMediaList[e.Position].Equals(StringConfig.chat_connect_dialog_start_chat)) 
			{		     
				var channel = (await App.CreateChatHelperInstance(_activity, _appUserView.id).Manager.GetOrCreateAndUpdateChannel (_generalUserObject.id, _generalUserObject.FullName));
				var intent = new Android.Content.Intent (_activity, typeof (ChatRoomActivity));
				intent.PutExtra ("AppUserViewJSON", JsonConvert.SerializeObject (_appUserView));
				intent.PutExtra ("ChatChannelViewJSON", JsonConvert.SerializeObject (channel));
				_activity.StartActivity (intent);
				_activity.OverridePendingTransition (Resource.Animation.slide_in_from_right, Resource.Animation.slide_out_to_left);
			} 
			// The recipient goes in as a one-element array, with the configured subject and an
			// empty body. The "message/rfc822" type limits the chooser to email clients.
			if (socialMediaList[e.Position] == "Email") {
				var email = new Android.Content.Intent (Android.Content.Intent.ActionSend);
				email.PutExtra (Android.Content.Intent.ExtraEmail, new string [] {_socialMediaInfo.Email});
				email.PutExtra (Android.Content.Intent.ExtraSubject, StringConfig.email_subject);
				email.PutExtra (Android.Content.Intent.ExtraText, "");
				email.SetType ("message/rfc822");

				_activity.StartActivity (Android.Content.Intent.CreateChooser (email, "Select an Email Client:"));
				_activity.OverridePendingTransition (Resource.Animation.slide_in_from_right, Resource.Animation.slide_out_to_left);
			}
			// The LinkedIn, Twitter, Facebook and Xing branches send SharedWebViewActivity the
			// same extras and differ only in the URL. That URL is passed as both "URL" and
			// "ExportURL".
			if (socialMediaList[e.Position] == "Linked In") {
				var linkedInUrlIntent = new Android.Content.Intent (_activity, typeof (SharedWebViewActivity));
				linkedInUrlIntent.PutExtra ("ForegroundColorString", EventColors.T2);
				linkedInUrlIntent.PutExtra ("URL", _socialMediaInfo.LinkedInUrl);
				linkedInUrlIntent.PutExtra ("ExportURL", _socialMediaInfo.LinkedInUrl);
				linkedInUrlIntent.PutExtra ("BackgroundImagePath", AndroidStorage.ImagePathBackground (_activity, _event));
				linkedInUrlIntent.PutExtra ("BackgroundColorFallbackString", EventColors.C2);
				linkedInUrlIntent.PutExtra ("FinishOnNoInternet", true);
                linkedInUrlIntent.PutExtra("SocialMediaInfoJSON", socialMediaInfoJson);
				_activity.StartActivity (linkedInUrlIntent);
				_activity.OverridePendingTransition (Resource.Animation.slide_in_from_right, Resource.Animation.slide_out_to_left);
			}
			if (socialMediaList[e.Position] == "Twitter") {
				var twitterIntent = new Android.Content.Intent (_activity, typeof (SharedWebViewActivity));
				twitterIntent.PutExtra ("ForegroundColorString", EventColors.T2);
				twitterIntent.PutExtra ("URL", _socialMediaInfo.TwitterUrl);
				twitterIntent.PutExtra ("ExportURL", _socialMediaInfo.TwitterUrl);
				twitterIntent.PutExtra ("BackgroundImagePath", AndroidStorage.ImagePathBackground (_activity, _event));
				twitterIntent.PutExtra ("BackgroundColorFallbackString", EventColors.C2);
				twitterIntent.PutExtra ("FinishOnNoInternet", true);
                twitterIntent.PutExtra("SocialMediaInfoJSON", socialMediaInfoJson);
				_activity.StartActivity (twitterIntent);
				_activity.OverridePendingTransition (Resource.Animation.slide_in_from_right, Resource.Animation.slide_out_to_left);
			}
			if (socialMediaList[e.Position] == "Facebook") {
				var facebookIntent = new Android.Content.Intent (_activity, typeof (SharedWebViewActivity));
				facebookIntent.PutExtra ("ForegroundColorString", EventColors.T2);				
				facebookIntent.PutExtra ("URL", _socialMediaInfo.FacebookUrl);
				facebookIntent.PutExtra ("ExportURL", _socialMediaInfo.FacebookUrl);
				facebookIntent.PutExtra ("BackgroundImagePath", AndroidStorage.ImagePathBackground (_activity, _event));
				facebookIntent.PutExtra ("BackgroundColorFallbackString", EventColors.C2);
				facebookIntent.PutExtra ("FinishOnNoInternet", true);
                facebookIntent.PutExtra("SocialMediaInfoJSON", socialMediaInfoJson);
				_activity.StartActivity (facebookIntent);
				_activity.OverridePendingTransition (Resource.Animation.slide_in_from_right, Resource.Animation.slide_out_to_left);
			}
			if (socialMediaList[e.Position] == "Xing") {
				var xingIntent = new Android.Content.Intent (_activity, typeof (SharedWebViewActivity));
				xingIntent.PutExtra ("ForegroundColorString", EventColors.T2);
				xingIntent.PutExtra ("URL", _socialMediaInfo.XingUrl);
				xingIntent.PutExtra ("ExportURL", _socialMediaInfo.XingUrl);
				xingIntent.PutExtra ("BackgroundImagePath", AndroidStorage.ImagePathBackground (_activity, _event));
				xingIntent.PutExtra ("BackgroundColorFallbackString", EventColors.C2);
				xingIntent.PutExtra ("FinishOnNoInternet", true);
                xingIntent.PutExtra("SocialMediaInfoJSON", socialMediaInfoJson);
				_activity.StartActivity (xingIntent);
				_activity.OverridePendingTransition (Resource.Animation.slide_in_from_right, Resource.Animation.slide_out_to_left);
			}
			// Runs after whichever branch matched, and also for "Cancel", which matches no branch.
			// For chat it runs only after the awaited channel call finishes.
			_alertDialog.Dismiss ();
		}

		/// <summary>
		/// The public overloads only wrap the person in a SocialMediaInfo so that callers never
		/// build one themselves.
		/// </summary>
		public static List <string> FetchListOfSocialMedia (UserView userView)
		{
			return FetchListOfSocialMedia (new SocialMediaInfo (userView));
		}
		public static List <string> FetchListOfSocialMedia (PersonView personView)
		{
			return FetchListOfSocialMedia (new SocialMediaInfo (personView));
		}
		/// <summary>
		/// Entries follow a fixed order: chat (only when the current conference enables it), then
		/// Facebook, Twitter, LinkedIn, Xing and Email for each non-empty value, then "Cancel".
		/// </summary>
		static List <string> FetchListOfSocialMedia (SocialMediaInfo socialMediaInfo)
		{
			List <string> list = new List<string> ();
			if (AppThemeProperties.CurrentConference.ChatEnabled)
			{
				list.Add(StringConfig.chat_connect_dialog_start_chat);
			}
			if (!string.IsNullOrEmpty (socialMediaInfo.FacebookUrl)) 
				list.Add ("Facebook");
			if (!string.IsNullOrEmpty (socialMediaInfo.TwitterUrl)) 
				list.Add ("Twitter");
			if (!string.IsNullOrEmpty (socialMediaInfo.LinkedInUrl)) 
				list.Add ("Linked In");
			if (!string.IsNullOrEmpty (socialMediaInfo.XingUrl)) 
				list.Add ("Xing");
			if (!string.IsNullOrEmpty (socialMediaInfo.Email)) 
				list.Add ("Email");
			// "Cancel" is always added, so the list never has fewer than one entry.
			list.Add ("Cancel");
			return list;
		}

		public static int SocialMediaCountOf (UserView userView)
		{
			// Subtracts the "Cancel" entry; the chat entry still counts. Example: chat enabled
			// plus Facebook and Email gives [chat, Facebook, Email, Cancel], so 4 - 1 = 3.
			return FetchListOfSocialMedia (userView).Count - 1;
		}
		public static int SocialMediaCountOf (PersonView personView)
		{
			return FetchListOfSocialMedia (personView).Count - 1;
		}
	}
}
