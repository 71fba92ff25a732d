/*
 * Languages an event can use: German (0) and English (1).
 */
namespace fenlarix.shared
{
	public enum EventLanguage
	{
		German,
		English
	}
}
