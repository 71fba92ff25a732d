/*
 * Declares an empty manager class with only a parameterless constructor.
 */
namespace fenlarix.shared.BusinessLayer
{
	public class LastDownloadTimeManager
	{
		public LastDownloadTimeManager ()
		{
		}
	}
}
