using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using fenlarix.shared;
using fenlarix.shared.BusinessLayer;
using fenlarix.shared.Entities;
using fenlaRix.droid.data;
using SQLite.Net.Async;

namespace fenlaRix.droid
{
    /// <summary>
    /// Utility class that helps logging out the user within the application.
    /// </summary>
    public static class LogOutUtil
    {
        /// <summary>
        /// Helper variable for shared SQLite connection.
        /// </summary>
        private static SQLiteAsyncConnection SQLiteAsyncConnection => SQLiteConnectionDB.CreateInstance().conn;

        /// <summary>
        /// Logs out the user within the application after the GUI user successfully logged out
        ///
        /// Usage:
        ///  - Call from Login request results,
        ///  - Call from logout GUIs.
        /// </summary>
        /// <param name="activity">Any activity which starts the login activity after log out.</param>
        /// <returns>The Task object.</returns>
        public static async Task InvalidCredentialForceUserLogout(Activity activity)
        {
            // Not awaited because it is async void; it may still be running when the logout
            // continues.
            ProcessFinishChat(activity);
            // The user's data is removed before the login screen is started.
            await new AppUserManager(SQLiteAsyncConnection).DoLogout(new AndroidRessourceManager(activity));

            var loginIntent = new Intent(activity, typeof(LoginActivity));
            loginIntent.PutExtra("UserLoggedOut", true);
            // Tells the login screen why the user was logged out; the graceful logout sends no
            // reason.
            loginIntent.PutExtra("UserLoggedOutReason", (int)LogOutReason.INVALID_CREDENTIALS);
            activity.StartActivity(loginIntent);
            // Must follow StartActivity to apply the transition to it.
            activity.OverridePendingTransition(Resource.Animation.enter, Resource.Animation.exit);

            // Finishing the current activity keeps Back from returning to it after logout.
            activity.Finish();
        }

        /// <summary>
        /// Logs out the user within the application after the GUI user successfully logged out
        ///
        /// Usage:
        ///  - Call from logout GUIs.
        /// </summary>
        /// <param name="activity">Any activity which starts the login activity after log out.</param>
        /// <returns>The Task object.</returns>
        public static async Task GracefulUserLogout(Activity activity)
        {
            // Shown during the logout and dismissed before the login screen opens.
            ProgressDialog logoutLoading = CreateLoadingDialog(activity);
            logoutLoading.Show();

            ProcessFinishChat(activity);
            await new AppUserManager(SQLiteAsyncConnection).DoLogout(new AndroidRessourceManager(activity));

            // Not reached if DoLogout throws, which leaves the dialog showing.
            logoutLoading.Dismiss();

            var loginIntent = new Intent(activity, typeof(LoginActivity));
            loginIntent.PutExtra("UserLoggedOut", true);
            activity.StartActivity(loginIntent);
            activity.OverridePendingTransition(Resource.Animation.enter, Resource.Animation.exit);

            activity.Finish();
        }

        /// <summary>
        /// Triggers the finish of chat in the unique ChatManager instance.
        /// </summary>
        /// <param name="context">Any context.</param>
        private static async void ProcessFinishChat(Context context)
        {
            // If no chat instance could be finished, one is created for the saved user and then
            // finished.
            if (!App.TryFinishChat())
            {
                AppUserView appUserView = null;

                //Load app user id to create chat helper and finish it
                try
                {
                    // Reads the saved user, as the logout may run without connection.
                    appUserView = await LoadDataUtil.LoadOfflineAppUser(context, $"{nameof(LogOutUtil)}.{nameof(ProcessFinishChat)}()");
                }
                catch (Exception exc)
                {
                    LogUtil.Error($"{nameof(LogOutUtil)}:", nameof(ProcessFinishChat)+"()", exc);
                }

                if (appUserView != null)
                {
                    // Needs the user id to build the chat helper before finishing it.
                    App.CreateChatHelperInstance(context, appUserView.id);
                    App.TryFinishChat();
                }
            }
        }

        /// <summary>
        /// Creates default loading dialog for the graceful user logout.
        /// </summary>
        /// <param name="context">The Context.</param>
        /// <returns>The loading dialog progress dialog.</returns>
        public static ProgressDialog CreateLoadingDialog(Context context)
        {
            var progressDialog = new ProgressDialog(context, Resource.Style.MyDialogTheme);
            progressDialog.Indeterminate = true;
            // Uses the removing message rather than the loading message of LoadDataUtil.
            progressDialog.SetMessage(StringConfig.removing_message);
            return progressDialog;
        }
    }
}
