/*
 * Opens a chat room from a link with the "fenlarix" scheme whose query carries chatPartnerId.
 * OnCreate finishes the activity in every case, and when the intent has data it first starts
 * OpenDeepLink. OpenDeepLink parses the partner id, loads the logged-in user and the channel with
 * that partner, and starts ChatRoomActivity. An unreadable id, a missing user, or the conference's
 * default user ends the attempt with a log entry and no new screen.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using fenlaRix.droid.data;
using fenlarix.shared;
using fenlarix.shared.BusinessLayer;
using fenlarix.shared.DataAccessLayer;
using fenlarix.shared.Entities;
using Newtonsoft.Json;
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Web;
using Android.Widget;
using static Android.Views.View;
using Android.Graphics;
using Android.Net;

namespace fenlaRix.droid
{
    [Activity(Name = "de.fenvilia.fenlaRix.droid.ParseDeeplinkActivity")]
    [IntentFilter(new[] { Intent.ActionView }, Categories = new[] { Intent.CategoryDefault, Intent.CategoryBrowsable }, DataScheme = "fenlarix")]
    public class ParseDeeplinkActivity : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            var intent = Intent;
            if (intent?.Data == null)
            {
                Finish();
            }
            else
            {
                // OpenDeepLink is async void and returns at its first await, so Finish runs while
                // the user and channel are still loading.
                OpenDeepLink(intent.Data);
                Finish();
            }
        }

        private async void OpenDeepLink(Android.Net.Uri deepLink)
        {
            string action = deepLink.Authority;
            Guid chatPartnerId = Guid.Empty;
            try
            {
                NameValueCollection qscoll = HttpUtility.ParseQueryString(deepLink.Query);
                // A null query or a missing or malformed id throws here; the catch logs it, and
                // chatPartnerId stays Guid.Empty for the check below.
                chatPartnerId = Guid.Parse(qscoll["chatPartnerId"]);
            }
            catch (Exception e)
            {
                LogUtil.Error(this, "query could not be read from deeplink", e);
            }
            if (chatPartnerId == Guid.Empty)
            {
                LogUtil.Error(this, "chatPartnerId could not be read from deeplink.");
                return;
            }
            AppUserView appUserView = await new AppUserManager(SQLiteConnectionDB.CreateInstance().conn)
                .GetAppUser(new AndroidRessourceManager(this));
            // A user whose email equals the default app user's email counts as nobody logged in,
            // so the link is ignored.
            if (appUserView == null || appUserView.Email == AppThemeProperties.CurrentConference.DefaultAppUser.Email)
            {
                LogUtil.Error(this, "appUserView could not be loaded or no user is currently logged in.");
                return;
            }
            ChatChannelView channelView = await new ChatManager(SQLiteConnectionDB.CreateInstance().conn, appUserView.id)
                .GetChannel(chatPartnerId);

            // The chat room receives the user and channel as JSON under the same extra keys the
            // notification path uses.
            Intent intent = new Intent(this, typeof(ChatRoomActivity));
            intent.PutExtra("AppUserViewJSON", JsonConvert.SerializeObject(appUserView));
            intent.PutExtra("ChatChannelViewJSON", JsonConvert.SerializeObject(channelView));
            StartActivity(intent);
            OverridePendingTransition(Resource.Animation.slide_in_top, Resource.Animation.slide_out_bottom);
        }
    }
}
