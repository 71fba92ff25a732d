/*
 * Kinds of data change; values start at 1, so 0 matches no member.
 */
namespace fenlarix.shared.Entities
{
	public enum CRUD
	{
		create = 1,
		update,
		update_with_image,
		delete
	}
}
