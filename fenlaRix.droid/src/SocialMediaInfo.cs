/*
 * Gathers a person's social links and email from either a speaker UserView or a participant
 * PersonView, and defines a display title for each channel as a constant. A null source, or the
 * empty constructor, leaves every property null.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using fenlarix.shared;
using fenlarix.shared.BusinessLayer;
using fenlarix.shared.Entities;
using Object = Java.Lang.Object;
using fenlarix.shared.ui.Models;

namespace fenlaRix.droid
{
	public class SocialMediaInfo
	{
		public const String TITLE_FACEBOOK = "Facebook";
		public const String TITLE_TWITTER = "Twitter";
        public const String TITLE_LINKEDIN = "Linked In";
        public const String TITLE_XING = "Xing";
        public const String TITLE_EMAIL = "Email";

        public String FacebookUrl { get; set; }
		public String TwitterUrl { get; set; }
		public String LinkedInUrl { get; set; }
		public String XingUrl { get; set; }
		public String Email { get; set; }

        public SocialMediaInfo()
        {
        }

		/// <summary>
		/// Copies the speaker's Facebook, Twitter, LinkedIn and Xing links and email one to one.
		/// </summary>
		public SocialMediaInfo(UserView speaker)
		{
            if (speaker == null)
            {
                return;
            }

			FacebookUrl = speaker.URL_Facebook;
			TwitterUrl = speaker.URL_Twitter;
			LinkedInUrl = speaker.URL_LinkedIn;
			XingUrl = speaker.URL_Xing;
            Email = speaker.Email;
		}

		/// <summary>
		/// Makes the same one-to-one copy from a participant.
		/// </summary>
		public SocialMediaInfo(PersonView participant)
		{
			if (participant == null)
			{
				return;
			}

			FacebookUrl = participant.URL_Facebook;
			TwitterUrl = participant.URL_Twitter;
			LinkedInUrl = participant.URL_LinkedIn;
			XingUrl = participant.URL_Xing;
            Email = participant.Email;
		}
	}
}
