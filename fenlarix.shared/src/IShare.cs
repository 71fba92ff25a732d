/*
 * Shows a share action for the file at filePath, with a title and message.
 */
namespace fenlarix.shared
{
	public interface IShare
	{
		void Show(string title, string message, string filePath);
	}
}
