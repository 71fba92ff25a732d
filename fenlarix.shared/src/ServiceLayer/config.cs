/*
 * Holds connection constants. PORTAL_URL copies AppThemeProperties BackendURL when the class
 * initializes, and GenericService.Post and PostWithFile build their base address from it.
 */
namespace fenlarix.shared.ServiceLayer
{
	public class config
	{
		public config ()
		{
		}

		public static string PORTAL_URL = 
            fenlarix.shared.AppThemeProperties.CurrentConference.BackendURL;

		public const string API_URL = 
            "/api/";

		public const string USERNAME = 
            "app@events.example";

		public const string PASSWORD = 
            "<DEFAULT_APP_PASSWORD>";

        public const string EventID =
            "efc4887c-89f6-4683-8720-a34200d4f9f9";
	}
}
