/*
 * Keeps the single locally stored app theme in step with the web API and pushes its values into
 * the shared static AppThemeProperties.CurrentConference. Every method opens a fresh
 * AppThemeAccess over the connection given to the constructor and does all reads and writes
 * through it. ApplyUpdates handles sync records in a fixed order, deletions before creates and
 * updates, so a batch holding both ends with the theme fetched from the web API stored.
 * UpdateGlobalAppThemeProperties changes process-wide settings and also writes the view back with
 * a fresh download stamp.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using fenlarix.shared.DataAccessLayer;
using fenlarix.shared.Entities;
using SQLite.Net.Async;
using System.Linq;

namespace fenlarix.shared.BusinessLayer
{
    public class AppThemeManager
    {
        readonly SQLiteAsyncConnection _connectionToSql;

        public AppThemeManager(SQLiteAsyncConnection conn)
        {
            _connectionToSql = conn;
        }

        public async Task<AppThemeView> GetAppTheme(bool goOnline = false)
        {         
            AppThemeAccess appThemeAccess = await Access.Create<AppThemeAccess>(_connectionToSql);
            return await appThemeAccess.GetAppTheme(goOnline);
        }

          
        /// <summary>
        /// Applies the list of updates to the data base.
        /// </summary>
        /// <param name="updates">Updates.</param>
        public async Task ApplyUpdates(List<Update>  updates)
        {
            if (updates.Count == 0)
            {
                return;
            }

            AppThemeAccess appThemeAccess = await Access.Create<AppThemeAccess>(_connectionToSql);

            // Updates with any other CRUD value fall into neither list and keep their
            // UpdateIsFinished value.
            List<Update> updateOrCreateCRUD = updates.FindAll(update =>  ((update.CRUD == CRUD.create ) || (update.CRUD == CRUD.update )));
            List<Update> deleteCRUD = updates.FindAll(update => update.CRUD == CRUD.delete);

            if (deleteCRUD.Count > 0)
            {
                AppThemeView appThemeView = await appThemeAccess.GetAppTheme(false);
                // The stored theme is deleted only if some delete record's EnitiyId equals its id
                // as a string, but every delete record is marked finished below, matched or not.
                if (appThemeView != null && deleteCRUD.Find(update => update.EnitiyId == appThemeView.id.ToString()) != null)
                {
                    await appThemeAccess.DeleteAppTheme(appThemeView);
                }     
                foreach (Update update in updates)
                {
                    if (deleteCRUD.Contains(update))
                        update.UpdateIsFinished = true;
                }
            }

            if (updateOrCreateCRUD.Count > 0)
            {
                // One web call serves however many create or update records there are, since only
                // one theme is kept. The records are flagged finished before the insert runs, so a
                // failing insert leaves them already flagged.
                AppThemeView newAppThemeView = await appThemeAccess.CallWebAPI(); // 'new' information from web-api            
                foreach (Update update in updates)
                {
                    if (updateOrCreateCRUD.Contains(update))
                        update.UpdateIsFinished = true;
                }
                await appThemeAccess.InsertOrReplace(newAppThemeView);
            }
        }

       
        public async Task DeleteAppThemeList()
        {
            AppThemeAccess appThemeAccess = await Access.Create<AppThemeAccess>(_connectionToSql);
            AppThemeView appThemeView = await appThemeAccess.GetAppTheme(false);
            if (appThemeView != null)
            {
                await appThemeAccess.DeleteAppTheme(appThemeView);
            }
        }


        public async Task UpdateGlobalAppThemeProperties(AppThemeView appThemeView)
        {
            if (appThemeView == null)
            {
                return;
            }

            AppThemeAccess appThemeAccess = await Access.Create<AppThemeAccess>(_connectionToSql);
            AppThemeProperties.CurrentConference.Color.C1 = appThemeView.C1;
            AppThemeProperties.CurrentConference.Color.C2 = appThemeView.C2;
            AppThemeProperties.CurrentConference.Color.C3 = appThemeView.C3;
            AppThemeProperties.CurrentConference.Color.T1 = appThemeView.T1;
            AppThemeProperties.CurrentConference.Color.T2 = appThemeView.T2;
            AppThemeProperties.CurrentConference.Color.T3 = appThemeView.T3;

            // This is an ordinal, case-sensitive check, so only exactly "de" selects German. "DE",
            // null or any other code falls back to English.
            if (appThemeView.Language == "de")
            {
                AppThemeProperties.CurrentConference.Language = EventLanguage.German;
            }
            else
            {
                AppThemeProperties.CurrentConference.Language = EventLanguage.English;
            }
            AppThemeProperties.CurrentConference.ChatEnabled = appThemeView.ChatEnabled;

            // The caller's own view object is stamped with the current UTC time and then stored.
            // For a UTC value the K specifier emits Z.
            appThemeView.LastDownloadTime = DateTime.UtcNow.ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'FFFFFFFK");
            await appThemeAccess.InsertOrReplace(appThemeView);
        }
    }
}
