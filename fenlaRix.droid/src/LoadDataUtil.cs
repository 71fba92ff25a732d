using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using fenlarix.shared;
using fenlarix.shared.BusinessLayer;
using fenlarix.shared.BusinessLayer.FatEntities;
using fenlarix.shared.CustomExceptions;
using fenlarix.shared.Entities;
using fenlaRix.droid.data;
using SQLite.Net.Async;

namespace fenlaRix.droid
{
    /// <summary>
    /// Utility class to load app user, event list and conferences from backend, cache and SQLite database.
    /// </summary>
    public static class LoadDataUtil
    {
        /// <summary>
        /// Main SQLiteAsyncConnection.
        /// </summary>
        private static SQLiteAsyncConnection SQLiteAsyncConnection => SQLiteConnectionDB.CreateInstance().conn;

        /// <summary>
        /// Loads the app user from backend and SQLite database or cache.
        /// </summary>
        /// <param name="activity">Any activity.</param>
        /// <param name="forceLogOutEnabled">Whether to force log out when an InvalidCredentialException occurred.</param>
        /// <returns>The app user view, or null on failure or inability.</returns>
        public static async Task<AppUserView> LoadAppUser(Activity activity, bool forceLogOutEnabled = true)
        {
            //Common Exceptions
            object exception = null;
            // 1 marks an InvalidCredentialException whose handling runs after the try block; -1
            // means none.
            int exceptionCause = -1;

            string methodName = typeof(LoadDataUtil).FullName + ".LoadAppUser()";
            // The cached user is read before the online attempt, so it is ready as the fallback
            // when there is no connection.
            AppUserView appUserViewOffline = await LoadOfflineAppUser(activity, activity.GetType().ToString());

            try
            {
                // The second argument true requests the online fetch; the offline path passes
                // false.
                var appUserView = await new AppUserManager(SQLiteAsyncConnection).GetAppUser(new AndroidRessourceManager(activity), true);
                LogUtil.Debug(activity, $"{methodName}: Downloaded app user successfully.");
                return appUserView;
            }
            catch (InvalidCredentialException exc)
            {
                exception = exc;
                exceptionCause = 1;
            }
            catch (NoInternetConnectionException exc)
            {
                LogUtil.Debug(activity, $"{methodName}:", exc);
                // With no connection the saved user is returned, which may itself be null.
                return appUserViewOffline;
            }
            catch (Exception exc)
            {
                // Other failures are logged and give null, not the offline user.
                LogUtil.Error(activity, $"{methodName}:", exc);
            }

            //Common Exceptions
            switch (exceptionCause)
            {
                case 1:
                    var exInvalid = (InvalidCredentialException)exception;
                    LogUtil.Debug(activity, $"{methodName}:", exInvalid);
                    if (forceLogOutEnabled)
                    {
                        // Logging out starts the login activity and finishes this activity.
                        await LogOutUtil.InvalidCredentialForceUserLogout(activity);
                    }

                    break;
            }

            // Reached after invalid credentials or any other error.
            return null;
        }

        /// <summary>
        /// Loads the offline app user from SQLite database or cache.
        /// </summary>
        /// <param name="context">Any context.</param>
        /// <param name="callerObject">The calling object.</param>
        /// <returns>The app user view, or null on failure or inability.</returns>
        public static async Task<AppUserView> LoadOfflineAppUser(Context context, string callerObject)
        {
            string methodName = typeof(LoadDataUtil).FullName + ".LoadOfflineAppUser()";

            try
            {
                // false reads only saved data.
                var appUserView = await new AppUserManager(SQLiteAsyncConnection).GetAppUser(new AndroidRessourceManager(context), false);
                LogUtil.Debug(callerObject, $"{methodName}: Loaded app user successfully.");
                return appUserView;
            }
            catch (Exception exc)
            {
                LogUtil.Error(callerObject, $"{methodName}:", exc);
            }

            // Any error is logged and gives null.
            return null;
        }

        /// <summary>
        /// Loads the event list from backend, or from SQLite database or cache if the download fails.
        /// </summary>
        /// <param name="activity">Any activity.</param>
        /// <param name="forceLogOutEnabled">Whether to force log out when an InvalidCredentialException occurred.</param>
        /// <returns>The event list of all available events.</returns>
        public static async Task<List<EventView>> LoadEvents(Activity activity, bool forceLogOutEnabled = true)
        {
            string methodName = typeof(LoadDataUtil).FullName + ".LoadEvents()";

            try
            {
                // Downloads and updates the saved event list.
                List<EventView> events = await new EventManager(SQLiteAsyncConnection).GetUpdatedEventList(new AndroidRessourceManager(activity));
                LogUtil.Debug(activity, $"{methodName}: Downloaded events successfully.");
                return events;
            }
            catch (InvalidCredentialException exc)
            {
                LogUtil.Debug(activity, $"{methodName}:", exc);
                // After invalid credentials the method returns null, not saved events.
                if (forceLogOutEnabled)
                {
                    await LogOutUtil.InvalidCredentialForceUserLogout(activity);
                }
            }
            catch (Exception exc)
            {
                LogUtil.Error(activity, $"{methodName}: Event list could not be downloaded online.", exc);
                // Any other error falls back to the saved list.
                return await LoadOfflineEventList(activity, activity.GetType().ToString());
            }

            return null;
        }

        /// <summary>
        /// Loads the offline event list of specific events from SQLite database or cache.
        /// </summary>
        /// <param name="activity">Any activity.</param>
        /// <param name="eventGuidStrings">An array of conferences GUIDs, for which the conferences will be loaded.</param>
        /// <returns>The event list of the specific events.</returns>
        public static async Task<List<EventView>> LoadOfflineSpecificEvents(Activity activity, string[] eventGuidStrings)
        {
            string methodName = typeof(LoadDataUtil).FullName + ".LoadOfflineSpecificEvents()";
            var eventViews = new List<EventView>();
            var eventManager = new EventManager(SQLiteConnectionDB.CreateInstance().conn);

            try
            {
                // Loaded in order; one failure stops the loop and returns the events loaded so
                // far.
                foreach (var eventGuidString in eventGuidStrings)
                {
                    var eventView = await eventManager.GetEvent(eventGuidString, new AndroidRessourceManager(activity), false);
                    // A null result from GetEvent is added as is.
                    eventViews.Add(eventView);
                }
            }
            catch (Exception exc)
            {
                LogUtil.Error(activity, $"{methodName}", exc);
            }

            return eventViews;
        }

        /// <summary>
        /// Loads the offline event list from SQLite database or cache.
        /// </summary>
        /// <param name="context">Any context.</param>
        /// <param name="callerObject">The calling object.</param>
        /// <returns>The event list of all available events.</returns>
        public static async Task<List<EventView>> LoadOfflineEventList(Context context, string callerObject)
        {
            string methodName = typeof(LoadDataUtil).FullName + ".LoadOfflineEventList()";

            try
            {
                // Reads all saved events only.
                List<EventView> events = await new EventManager(SQLiteAsyncConnection).GetAllEvents(new AndroidRessourceManager(context));
                LogUtil.Debug(callerObject, $"{methodName}: Loaded events successfully.");
                return events;
            }
            catch (Exception exc)
            {
                LogUtil.Error(callerObject, $"{methodName}:", exc);
                return null;
            }
        }

        /// <summary>
        /// Loads the online event list from backend.
        /// </summary>
        /// <param name="activity">Any activity.</param>
        /// <returns>The event list of all available events.</returns>
        public static async Task<List<EventView>> LoadOnlineEventList(Activity activity)
        {
            string methodName = typeof(LoadDataUtil).FullName + ".LoadOnlineEventList()";

            try
            {
                List<EventView> events = await new EventManager(SQLiteAsyncConnection).GetUpdatedEventList(new AndroidRessourceManager(activity));
                LogUtil.Debug(activity, $"{methodName}: Downloaded events successfully.");
                return events;
            }
            catch (InvalidCredentialException exc)
            {
                LogUtil.Debug(activity, $"{methodName}:", exc);
                // Always logs out on invalid credentials; there is no flag as in LoadEvents.
                await LogOutUtil.InvalidCredentialForceUserLogout(activity);
                return null;
            }
            catch (Exception exc)
            {
                LogUtil.Error(activity, $"{methodName}", exc);
                return null;
            }
        }

        /// <summary>
        /// Loads the agenda from backend and SQLite database or cache.
        /// </summary>
        /// <param name="activity">Any activity.</param>
        /// <param name="eventView">The event view from where the agenda GUID will be taken.</param>
        /// <returns>The agenda prepared object.</returns>
        public static async Task<AgendaPrepared> LoadAgenda(Activity activity, EventView eventView)
        {
            string methodName = typeof(LoadDataUtil).FullName + ".LoadAgenda()";

            try
            {
                // Any error is logged and gives null.
                var agendaPrepared = await new AgendaManager(SQLiteAsyncConnection).GetAgendaPrepared(new AndroidRessourceManager(activity), eventView);
                LogUtil.Debug(activity, $"{methodName}: Loaded events successfully.");
                return agendaPrepared;
            }
            catch (Exception exc)
            {
                LogUtil.Error(activity, $"{methodName}:", exc);
            }

            return null;
        }

        /// <summary>
        /// Creates default loading dialog for reload all data.
        /// </summary>
        /// <param name="context">The Context.</param>
        /// <returns>The loading dialog progress dialog.</returns>
        public static ProgressDialog CreateLoadingDialog(Context context)
        {
            // Indeterminate because load progress is not measured.
            var progressDialog = new ProgressDialog(context, Resource.Style.MyDialogTheme);
            progressDialog.Indeterminate = true;
            progressDialog.SetMessage(StringConfig.loading_message);
            return progressDialog;
        }
    }
}
