/*
 * Launcher activity that starts App Center and then sends the user to the right first screen. When
 * intro slides and registration are enabled and no user is loaded, or the loaded user is the
 * conference's default user, it opens IntroPagerActivity. Otherwise it may create the chat helper,
 * loads the events and opens EventListActivity, passing the user and events as JSON when both
 * loaded. NoHistory removes the activity from the back stack once it navigates away.
 */
using System;
using System.Collections.Generic;

using Android.OS;
using Android.App;
using Android.Util;
using Android.Views;
using Android.Content;
using Android.Widget;

using Microsoft.AppCenter;
using Microsoft.AppCenter.Crashes;
using Microsoft.AppCenter.Analytics;

using fenlarix.shared;
using fenlarix.shared.Entities;

namespace fenlaRix.droid
{
    [Activity(Label = "ZalroNix", MainLauncher = true, ScreenOrientation=Android.Content.PM.ScreenOrientation.Landscape, NoHistory = true)]
	public class SplashActivity : Activity
	{
        AppUserView _appUserView;
        List<EventView> _eventList;
        static readonly string TAG = "X:" + typeof(SplashActivity).Name;

		protected override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);
            Log.Debug (TAG, "SplashActivity.OnCreate");

            // Analytics and crash reporting start in OnCreate with the current conference's
            // Android id, so they are running before OnResume begins loading.
            AppCenter.Start(AppThemeProperties.CurrentConference.AppCenter.ID_Android, typeof(Analytics), typeof(Crashes));
		}

		/// <summary>
		/// This is async void, so the awaited loads do not block the UI thread. The routing runs
		/// again on each resume.
		/// </summary>
		protected async override void OnResume()
		{
			base.OnResume ();

			// Load AppUser
			_appUserView = await LoadDataUtil.LoadAppUser(this);

			// If there is no registered user, direct to IntroPagerActivity
            if (AppThemeProperties.CurrentConference.IntroSlidesAndRegistrationEnabled)
            {
                // A user whose email matches the default user counts as unregistered.
                if (_appUserView == null || _appUserView?.Email == AppThemeProperties.CurrentConference.DefaultAppUser.Email) 
                {
                    Intent intent = new Intent(this, typeof(IntroPagerActivity));
                    StartActivity(intent);
                    OverridePendingTransition(Resource.Animation.slide_in_left, Resource.Animation.slide_out_left);
                    return;
                }
            }

            // Create chathelper instance so chats are instantly registered for push notifications
            if(AppThemeProperties.CurrentConference.ChatEnabled && _appUserView != null && _appUserView.Email != AppThemeProperties.CurrentConference.DefaultAppUser.Email)
                App.CreateChatHelperInstance(ApplicationContext, _appUserView.id);

            // Load Event list
            _eventList = await LoadDataUtil.LoadEvents(this);

			// Continue to EventListActivity, passing user and events if both were loaded.
			Intent intent2 = new Intent(this, typeof(EventListActivity));

            // The extra is added only when both loads succeeded. Otherwise EventListActivity
            // starts without it.
            if (_appUserView != null && _eventList != null)
            {
                var appUserJson = Newtonsoft.Json.JsonConvert.SerializeObject(_appUserView);
                var eventListJson = Newtonsoft.Json.JsonConvert.SerializeObject(_eventList);
				// The user JSON sits at index 0 and the event list JSON at index 1.
				intent2.PutExtra ("AppUserAndEventList", new string[]{appUserJson, eventListJson});
			}

			StartActivity (intent2);
			OverridePendingTransition (Resource.Animation.slide_in_left, Resource.Animation.slide_out_left);
		}
	}
}
