/*
 * Manages the app user: each method opens an AppUserAccess, and sometimes a ParticipantAccess, on
 * the shared SQLite connection, calls the web API and keeps the local copy in step. Almost every
 * path also writes ServiceLayer.GenericService.CurrentAppUser, the process-wide current user, so
 * the order of those assignments around web calls matters. Login and registration first load the
 * stored user and swap CurrentAppUser for the web call. On a caught network or credential failure
 * they restore and re-store that earlier user, then rethrow. Logout clears chat channels, events
 * and the stored user, and only then nulls CurrentAppUser.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using RestSharp.Portable;
using fenlarix.shared.DataAccessLayer;
using fenlarix.shared.Entities;
using fenlarix.shared.CustomExceptions;
using System.IO;
using SQLite.Net.Async;

namespace fenlarix.shared.BusinessLayer
{
	public class AppUserManager
	{
		private readonly SQLiteAsyncConnection _connectionToSQLite;
		public AppUserManager(SQLiteAsyncConnection conn)
		{
			_connectionToSQLite = conn;
		}
		public async Task<AppUserView> CallWebApi()
		{
			return await (await Access.Create<AppUserAccess>(_connectionToSQLite)).CallWebAPI();
		}
		public async Task<string> CallWebApiRegistration(AppUserView AppUserToRegister)
		{
			return await (await Access.Create<AppUserAccess>(_connectionToSQLite)).CallWebAPIRegistration(AppUserToRegister);
		}
		/// <summary>
		/// Returns the stored user, or with fromOnline the server's copy, and makes it current. The
		/// online copy takes the stored CipheredPassword, because the API response replaces the
		/// local record. With fromOnline false and nothing stored, a user built from the current
		/// conference's default email and password is returned but not saved.
		/// </summary>
		public async Task<AppUserView> GetAppUser(RessourceManager manager, bool fromOnline = false)
		{
			AppUserView offlineAppUser = await (await Access.Create<AppUserAccess>(_connectionToSQLite)).GetAppUser();
			if (fromOnline)
			{
				AppUserView onlineAppUser = await CallWebApi();

				// The picture is fetched only when the API names one, and it is filed under
				// "AppUser" with the user's id.
				if (!String.IsNullOrEmpty(onlineAppUser.Picture))
				{
					await manager.DownloadRessourceTaskAsync(onlineAppUser.Picture, "", "AppUser", onlineAppUser.id.ToString());
				}
				if (offlineAppUser != null)
				{
					onlineAppUser.CipheredPassword = offlineAppUser.CipheredPassword;
				}

				await InsertOrReplaceAppUser(onlineAppUser);
				offlineAppUser = onlineAppUser;
			}
			else if (offlineAppUser == null)
			{
				offlineAppUser = new AppUserView() { Email = AppThemeProperties.CurrentConference.DefaultAppUser.Email, Password = AppThemeProperties.CurrentConference.DefaultAppUser.Password };
			}
			ServiceLayer.GenericService.CurrentAppUser = offlineAppUser;
			return offlineAppUser;
		}

		/// <summary>
		/// DeleteAppUser runs before the insert, so the new record replaces the stored user instead
		/// of adding to it. CurrentAppUser is set first, even if storage then fails.
		/// </summary>
		public async Task InsertOrReplaceAppUser(AppUserView appUserView)
		{
			ServiceLayer.GenericService.CurrentAppUser = appUserView;
			await DeleteAppUser();
			await (await Access.Create<AppUserAccess>(_connectionToSQLite)).InsertOrReplaceAppUser(appUserView);
		}

		/// <summary>
		/// Posts to the server first, then updates local participant data, then the local user row.
		/// An exception at any step propagates and skips the later steps, so the method never
		/// returns false.
		/// </summary>
		public async Task<bool> UpdateAppUser(AppUserView appUserView)
		{
			ServiceLayer.GenericService.CurrentAppUser = appUserView;
			AppUserAccess accessAppUser = await Access.Create<AppUserAccess>(_connectionToSQLite);
			ParticipantAccess accessParti = await Access.Create<ParticipantAccess>(_connectionToSQLite);
			await accessAppUser.PostAppUserData(appUserView);
			await accessParti.UpdateParticipantDataForUser(appUserView);
			await accessAppUser.UpdateAppUser(appUserView);
			return true;
		}
		public async Task<bool> UpdateAppUserImage(AppUserView appUserView, MemoryStream imageStream, string fileName)
		{
			ServiceLayer.GenericService.CurrentAppUser = appUserView;
			AppUserAccess accessAppUser = await Access.Create<AppUserAccess>(_connectionToSQLite);
			ParticipantAccess accessParti = await Access.Create<ParticipantAccess>(_connectionToSQLite);
			await accessAppUser.PostAppUserDataWithImage(appUserView, imageStream, fileName);
			await accessParti.UpdateParticipantDataForUser(appUserView);
			await accessAppUser.UpdateAppUser(appUserView);
			return true;
		}
		public async Task<int> DeleteAppUser()
		{
			return await (await Access.Create<AppUserAccess>(_connectionToSQLite)).DeleteAppUser();
		}
		/// <summary>
		/// Executes the login.
		/// </summary>
		/// <param name="manager">Ressource manager.</param>
		/// <param name="appUserView">App user with the login data.</param>
		/// <exception cref="NoInternetConnectionException">If no internet connection</exception>
		public async Task<AppUserView> DoLogin(RessourceManager manager, AppUserView appUserView)
		{
			// Loaded before the call so it can be restored if login fails; this is either the
			// stored user or the conference default.
			AppUserView currentAppUserView = await GetAppUser(manager, false);
			AppUserView appUserViewFromOnline = null;
			try
			{
				// The login data are CurrentAppUser only during the call. Exception types other
				// than the two caught ones escape without restoring the previous user.
				ServiceLayer.GenericService.CurrentAppUser = appUserView;
				appUserViewFromOnline = await CallWebApi();
			}
			catch (Exception e) when (e is NoInternetConnectionException || e is InvalidCredentialException)
			{
				// Either no Internet Connection or User Authentication failed => reset current User
				ServiceLayer.GenericService.CurrentAppUser = currentAppUserView;
				// Writing back also persists the conference default when no user was stored
				// before.
				await InsertOrReplaceAppUser(currentAppUserView);
				// => fails!
				throw e;
			}
			// app user's picture found
			if (!String.IsNullOrEmpty(appUserViewFromOnline.Picture))
			{
				await manager.DownloadRessourceTaskAsync(appUserViewFromOnline.Picture, "", "AppUser", appUserViewFromOnline.id.ToString());
			}
			// The API response replaces the stored record, so the ciphered password from the login
			// input is copied onto it.
			appUserViewFromOnline.CipheredPassword = appUserView.CipheredPassword;
			await InsertOrReplaceAppUser(appUserViewFromOnline);
			return appUserViewFromOnline;
		}

		public async Task<AppUserView> DoRegistration(RessourceManager manager, AppUserView AppUserToRegister)
		{
			// The registration call runs with the stored or default user as CurrentAppUser. Only
			// after it succeeds does the new user become current and stored. The API's returned
			// string is discarded, and the input object is returned.
			AppUserView defaultAppUser = await GetAppUser(manager, false);
			try
			{
				ServiceLayer.GenericService.CurrentAppUser = defaultAppUser;
				await CallWebApiRegistration(AppUserToRegister);
				ServiceLayer.GenericService.CurrentAppUser = AppUserToRegister;
				await InsertOrReplaceAppUser(AppUserToRegister);
			}
			catch (NoInternetConnectionException e)
			{
				ServiceLayer.GenericService.CurrentAppUser = defaultAppUser;
				await InsertOrReplaceAppUser(defaultAppUser);
				throw e;
			}
			return AppUserToRegister;
		}
		public async Task<bool> DoLogout(RessourceManager manager)
		{
			// ChatManager needs CurrentAppUser.id, so logout must run while a user is still set.
			EventManager eventManager = new EventManager(_connectionToSQLite);
			ChatManager chatManager = new ChatManager(_connectionToSQLite, ServiceLayer.GenericService.CurrentAppUser.id);
			await chatManager.DeleteAllChannels();
			bool finished = await eventManager.DeleteAllEvents(manager);
			await DeleteAppUser();
			ServiceLayer.GenericService.CurrentAppUser = null;
			// The result reflects only DeleteAllEvents; channel and user deletion do not affect
			// it.
			if (finished)
			{
				return true;
			}
			return false;
		}
	}
}
