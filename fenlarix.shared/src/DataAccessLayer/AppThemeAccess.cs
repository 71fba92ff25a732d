/*
 * Reads and writes the cached app theme: GetAppTheme can first fetch the theme from the web
 * service and cache it, but it answers from the local store in every case, so the caller still
 * gets the earlier cached copy when the fetch yields nothing.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using fenlarix.shared.Entities;
using fenlarix.shared.ServiceLayer;

namespace fenlarix.shared.DataAccessLayer
{
    public class AppThemeAccess : Access
    {
        public async Task<AppThemeView> CallWebAPI()
        {
            return await GenericService.Get<AppThemeView>("AppTheme", "", null, "id");
        }

        public async Task<AppThemeView> GetAppTheme(bool goOnline = false)
        {
            if (goOnline)
            {
                AppThemeView appThemeView = await CallWebAPI();
                // A null result or an empty id is not written, which leaves the earlier cached
                // theme in place.
                if (appThemeView != null && appThemeView.id != Guid.Empty)
                {
                    // Write the returned model to cache
                    await _sqLiteImplementation.InsertOrReplaceSingleInstance(appThemeView);
                }
            }
            // If several themes are stored, only the first one returned is used.
            return (await _sqLiteImplementation.GetAllData<AppThemeView>()).FirstOrDefault();
        }

        public async Task<bool> DeleteAppTheme(AppThemeView appThemeView)
        {
            await _sqLiteImplementation.DeleteSingleObject(appThemeView);
            return true;
        }

        public async Task InsertOrReplace(AppThemeView appThemeView)
        {
            if (appThemeView != null && appThemeView.id != Guid.Empty)
            {
                await _sqLiteImplementation.InsertOrReplaceSingleInstance(appThemeView);
            }
        }
    }
}
