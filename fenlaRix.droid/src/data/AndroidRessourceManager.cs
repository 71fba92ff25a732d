/*
 * Stores downloaded resource files for events on the device and deletes them again, within folders
 * that AndroidStorage resolves per event and entity name. DownloadRessourceTaskAsync fetches the
 * bytes from a URL and makes sure the folder exists. It then writes a file named after the entity
 * id plus the URL's extension, and returns true only when all three steps succeed. The delete
 * methods remove one entity's file by trying each extension in IMAGE_FILE_EXTENSIONS, remove an
 * event's entity folders except EventView and EventViewCustomerLogo, or remove the whole events
 * folder. Download and per-file delete errors are written to the console, while the folder deletes
 * let exceptions propagate.
 */
using System;
using System.Net;
using System.Linq;
using System.IO;
using System.Threading.Tasks;

using Android.Content;
using Android.Graphics;

using fenlarix.shared.Entities;
using fenlarix.shared.DataAccessLayer;

namespace fenlaRix.droid.data
{
    public class AndroidRessourceManager : RessourceManager
    {
        readonly Context _context;

        public AndroidRessourceManager (Context context) : base()
        {
            _context = context;
        }

		public override async Task<bool> DownloadRessourceTaskAsync(string ressourceUrl, string eventId, string entityName, string entityId)
        {
            // Null or empty input returns false before any network access.
            if (ressourceUrl == null || ressourceUrl == "")
            {
                System.Console.WriteLine("ressourceUrl to download is null or empty.");
                return false;
            }

            WebClient webClient = new System.Net.WebClient();
            var url = new Uri(ressourceUrl);
            byte[] bytes;

            try
            {
                System.Console.WriteLine("Downloading Ressource for " + entityName + " with id: " + entityId);
                // The whole response is held in memory before anything is written.
                bytes = await webClient.DownloadDataTaskAsync(url);
            }
            catch (Exception e)
            {
                System.Console.WriteLine("ERROR: "+ e.GetType() + " - Failed to download ressource from url " + url);
                System.Console.WriteLine("Error Message: " + e.Message);
                System.Console.WriteLine(e.StackTrace);

                return false;
            }

            // The target folder depends on both the event and the entity name.
            string folderpath = AndroidStorage.EventCategoryPath(_context, eventId, entityName);
            try
            {    
                // If the directory doesn't exist, create it.
                if(!Directory.Exists(folderpath))
                {
                    System.Console.WriteLine("Directory didn't exist, create directory " + folderpath);
                    // CreateDirectory also creates any missing parent folders.
                    Directory.CreateDirectory(folderpath);
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine("ERROR: " + e.GetType() + " - Failed to make sure that folder " + folderpath + " exists.");
                System.Console.WriteLine("Error Message: " + e.Message);
                System.Console.WriteLine(e.StackTrace);

                return false;
            }

			// source file extension
			string urlExtension = Path.GetExtension(ressourceUrl);
            // For example, entityId "42" with a URL ending in "/logo.png" gives "42.png". A URL
            // without an extension gives a file named just "42".
            string filename = entityId + urlExtension;
            string ressourcePath = Path.Combine(folderpath, filename);

            // An existing file is overwritten
            try
            {
                // FileMode.Create truncates an existing file, so a new download replaces the old
                // one.
                using (FileStream fs = new FileStream(ressourcePath, FileMode.Create))
				{
					// Async Writing of File
					await fs.WriteAsync(
						bytes,
						0,
						bytes.Length);

                    System.Console.WriteLine("Saved the downloaded ressource to: " + ressourcePath);
                }
            }
            catch (Exception ex)
            {
                System.Console.WriteLine ("ERROR: " + ex.GetType ().ToString () + " - Failed to save ressource to " + ressourcePath);
                System.Console.WriteLine ("Error Message: " + ex.Message);
                System.Console.WriteLine (ex.StackTrace);

                return false;
            }

            return true;
        }


        public override void DeleteRessourcesForEntity (String eventId, string entityName, string entityId)
        {


			// The folder is resolved the same way as in DownloadRessourceTaskAsync, so the paths
			// match.
			string folderpath = AndroidStorage.EventCategoryPath(_context, eventId, entityName);

            try
            {
                if(!Directory.Exists(folderpath))
                {
                    System.Console.WriteLine("Directory doesn't exist, can't delete file");
                    return;
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine("ERROR: " + e.GetType() + " - Failed to make sure that folder " + folderpath + " exists.");
                System.Console.WriteLine("Error Message: " + e.Message);
                System.Console.WriteLine(e.StackTrace);

                return;
            }


            // The saved name kept the URL's extension, so deleting has to try each known image
            // extension. File.Delete does not throw for a missing file in an existing folder, so
            // the extensions that are absent pass quietly.
            foreach (string imageFileExtension in IMAGE_FILE_EXTENSIONS)
            {
                string filename = entityId + imageFileExtension;
                String filepath = Path.Combine(folderpath, filename);

                try { 

                    File.Delete(filepath);
                } catch (Exception ex) {
                    System.Console.WriteLine ("ERROR: " + ex.GetType ().ToString () + " - Failed to delete ressource " + filepath);
                    System.Console.WriteLine ("Error Message: " + ex.Message);
                    System.Console.WriteLine (ex.StackTrace);
                }
            }
        }

		public override void DeleteEventFolder (String eventId)
		{
			// Make sure eventId and entity are not null or empty
			if (!String.IsNullOrEmpty (eventId)) {
				String folderpath = AndroidStorage.EventPath (_context, eventId);

				if (Directory.Exists (folderpath)) {

					// Get all folders in the event folder (which ar the entity folders)
					String[] entityfolders = Directory.EnumerateDirectories (folderpath).ToArray ();

					foreach (string entityfolder in entityfolders) {
						// Delete all but the EventView and EventViewCustomerLogo folders
						if(entityfolder != Path.Combine(folderpath, "EventView") &&
						   entityfolder != Path.Combine(folderpath, "EventViewCustomerLogo")) {
							// The delete is recursive, so each folder goes together with
							// everything inside it.
							Directory.Delete (entityfolder, true);
						}
					}
				}
			} else {
				Console.WriteLine (this.GetType () + ".DeleteEventFolder(...): eventId is null or empty. Nothing to delete. ");
			}
		}

        public void DeleteAllEventFolders()
        {
            String folderpath = AndroidStorage.EventsPathAll(_context);
            if (Directory.Exists(folderpath)) 
            {
                // Unlike DeleteEventFolder, this also removes the EventView and
                // EventViewCustomerLogo folders.
                Directory.Delete (folderpath, true);
            }
        }

		/// <summary>
		/// Files are deleted first, then each subfolder is handled recursively, and finally the
		/// now-empty folder is removed. Any exception is logged and turned into false.
		/// </summary>
		bool DeleteRecursively(String folderPath)
		{
           try {

               // The listings are copied into lists before deleting, so the entries are not
               // enumerated while they are being removed.
               foreach (String file in new System.Collections.Generic.List<string>(Directory.EnumerateFiles(folderPath)))
                            {
                    File.Delete(file);
                            }

                        foreach (String dir in new System.Collections.Generic.List<string>(Directory.EnumerateDirectories(folderPath)))
                            {
                                DeleteRecursively(dir);
                            }

                Directory.Delete(folderPath);
            }
            catch (Exception e)
            {
            Console.WriteLine (this.GetType () + ".DeleteRecursively(...): " + e);
                       return false;
            }

            return true;
        }
    }
}
