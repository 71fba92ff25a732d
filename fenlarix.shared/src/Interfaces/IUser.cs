/*
 * Read-only profile of a person with a settable Guid id, name parts, company, description, picture
 * and a flag for showing it.
 */
using System;

namespace fenlarix.shared.Interfaces
{
	public interface IUser
	{
		Guid id { get; set; }
        string Title { get; }
		string FirstName { get; }
		string LastName { get; }
        string FullName { get; }
        string Company { get; }
		string Description { get; }
		string Picture { get; }
		bool ShowPicture { get; }
	}
}
