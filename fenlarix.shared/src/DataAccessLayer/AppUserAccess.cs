/*
 * Manages the app's user account. It reads the user from the local SQLite store, and can save,
 * update or clear it there. It can also send the user to the web service as a plain post, as a
 * post with an image, or as a registration. GetAppUser treats the store as holding one user.
 */
using fenlarix.shared.Entities;
using fenlarix.shared.ServiceLayer;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace fenlarix.shared.DataAccessLayer
{
    public class AppUserAccess : Access
    {
        public async Task<AppUserView> CallWebAPI()
        {
            var result = await GenericService.Get<AppUserView>("AppUser", "");

            return result;
        }

        public async Task<string> CallWebAPIRegistration(AppUserView user)
        {
            // The raw string reply of the "Register" post is handed back unchanged.
            var result = await GenericService.Post("Register", user, "toAdd");

            return result;
        }

        //Cette methode retourne le compte User
        public async Task<AppUserView> GetAppUser()
        {
            //Recuperer les données 
            var users = await _sqLiteImplementation.GetAllData<AppUserView>();

            // A null result and an empty table both give null. Otherwise the first stored row is
            // returned.
            if (users == null)
                return null;

            if (users.Any())
                return users.FirstOrDefault();
            return null;
        }

        //Cette methode sauvegarde les donnés reçus dans la BD locales
        public async Task InsertOrReplaceAppUser(AppUserView appUserView)
        {
            await _sqLiteImplementation.InsertOrReplaceSingleInstance(appUserView);
        }

        public async Task UpdateAppUser(AppUserView appUserView)
        {
            await _sqLiteImplementation.UpdateWithChildren(appUserView);
        }

        //Cette methode supprime toutes les données d'une table
        public async Task<int> DeleteAppUser()
        {
            return await _sqLiteImplementation.DeleteAlldata<AppUserView>();
        }

        public async Task PostAppUserData(AppUserView appUserView)
        {
            await GenericService.Post("AppUser", appUserView, "input");
        }

        public async Task PostAppUserDataWithImage(AppUserView appUserView, MemoryStream imageStream, string fileName)
        {
            // Sends the user along with the image stream and its file name in one call.
            await GenericService.PostWithFile("AppUser", appUserView, imageStream, fileName, "input", "pictureFile");
        }
    }
}
