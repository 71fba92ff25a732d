/*
 * Android application class holding process-wide static state shared by activities: a prepared
 * agenda cached for one event id, a single chat helper, and an activity lifecycle tracker that
 * exposes the running activity. OnCreate sets the shared cryptography service, registers that
 * tracker, then configures and launches UAirship push from the current conference's push settings.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using fenlarix.shared;
using fenlarix.shared.BusinessLayer.FatEntities;
using fenlarix.shared.Entities;
using fenlarix.shared.ServiceLayer;
using SQLite.Net;
using SQLite.Net.Platform.XamarinAndroid;
using ElnoNix;

namespace fenlaRix.droid
{
	[Application(Name = "de.fenvilia.fenlaRix.droid.App")]
	class App : Application
    {
		static Guid _agendaEventGuid;
		static AgendaPrepared _agendaPrepared;
		static AndroidChatHelper _androidChatHelper;
		static AppActivitiesLifecycle _appActivitiesLifecycle;

		/// <summary>
		/// Returns the cache only when the event id matches the one stored by SetAgendaPrepared,
		/// otherwise null; eventView must not be null.
		/// </summary>
		public static AgendaPrepared GetAgendaPrepared(EventView eventView)
		{
			if (!eventView.id.Equals(_agendaEventGuid)) 
			{
				return null;
			}
			return _agendaPrepared;
        }

		public static void SetAgendaPrepared(EventView eventView, AgendaPrepared agendaPrepared)
		{
			// A null argument leaves the previous cache unchanged.
			if ((eventView != null) && (agendaPrepared != null))
			{
				_agendaEventGuid = eventView.id;
				_agendaPrepared = agendaPrepared;
				// This clears Agenda on the caller's own object, since the same reference is
				// stored.
				_agendaPrepared.Agenda = null;
			}
        }

		public static void ClearAgendaPrepared()
		{
			_agendaEventGuid = Guid.Empty;
            _agendaPrepared = null;
		}

		public static AndroidChatHelper CreateChatHelperInstance(Context context, Guid userGuid)
		{
			// Only the first call builds and starts a helper; later calls ignore their context and
			// userGuid and return the existing one until TryFinishChat resets it.
			if (_androidChatHelper == null)
			{
                _androidChatHelper = new AndroidChatHelper(context, userGuid);
				_androidChatHelper.TryStartChat();
            }
			return _androidChatHelper;
		}

		public static bool TryFinishChat()
		{ 
			// False means no chat was running; otherwise the helper is finished and dropped so the
			// next create starts afresh.
			if (_androidChatHelper == null)
			{
				return false;
			}
			_androidChatHelper.FinishChat();
			_androidChatHelper = null;
			return true;
		}

		/// <summary>
		/// Null until OnCreate registers the tracker.
		/// </summary>
		public static Activity RunningActivity => _appActivitiesLifecycle?.RunningActivity;

		public App(IntPtr handle, Android.Runtime.JniHandleOwnership ownerShip) : base(handle, ownerShip) 
		{
		}

		public override void OnCreate()
		{
			base.OnCreate();

			GenericService.Cryptography = new AndroidCryptography(Android.App.Application.Context);

			_appActivitiesLifecycle = new AppActivitiesLifecycle();
			RegisterActivityLifecycleCallbacks(_appActivitiesLifecycle);

            AirshipConfigOptions config = new AirshipConfigOptions.Builder()
                .SetDevelopmentAppKey(AppThemeProperties.CurrentConference.Push.UADevelopmentKey)
                .SetDevelopmentAppSecret(AppThemeProperties.CurrentConference.Push.UADevelopmentSecret)
                .SetProductionAppKey(AppThemeProperties.CurrentConference.Push.UAProductionKey)
                .SetProductionAppSecret(AppThemeProperties.CurrentConference.Push.UAProductionSecret)
                .SetGcmSender(AppThemeProperties.CurrentConference.Push.AndroidSenderID)
                .SetInProduction(true)
                .Build();
			UAirship.TakeOff(this, config, (UAirship airship) => { });
			// Only notification enabling depends on the conference's Active flag; in-app message
			// display is switched on regardless.
			if (AppThemeProperties.CurrentConference.Push.Active)
			{
				ElnoNix.UAirship.Shared().PushManager.UserNotificationsEnabled = true;
			}
            ElnoNix.UAirship.Shared().InAppMessageManager.DisplayAsapEnabled = true;
            ElnoNix.UAirship.Shared().InAppMessageManager.AutoDisplayEnabled = true;
		}
    }
}
