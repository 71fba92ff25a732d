/*
 * Defines the contract for platform code that downloads resources for an event's entities and
 * deletes them per entity or per event folder.
 */
using System.Threading.Tasks;
using System.Net.Http;

namespace fenlarix.shared.DataAccessLayer
{
    public abstract class RessourceManager
    {
        /// <summary>
        /// Extensions that implementers can use to tell image resources apart; the array is public
        /// and mutable.
        /// </summary>
        public static string[] IMAGE_FILE_EXTENSIONS = new string[] { ".jpg", ".jpeg", ".png", ".gif", ".bmp" };
        
        public abstract Task<bool> DownloadRessourceTaskAsync(string ressourceUrl, string eventId, string entityName, string entitiyId);

        public abstract void DeleteRessourcesForEntity(string eventId, string entityName, string entityId);

        public abstract void DeleteEventFolder(string eventId);
    }
}
