/*
 * Declares an empty generic class with no members.
 */
using SQLite.Net;

namespace fenlarix.shared.DataAccessLayer
{
    public class GenericRepository<T>
    {
    }
}
