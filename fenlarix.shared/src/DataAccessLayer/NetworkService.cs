/*
 * Declares an abstract base whose one member, CheckInternet, each subclass implements to return a
 * bool.
 */
namespace fenlarix.shared.DataAccessLayer
{
    public abstract class NetworkService
    {
        public abstract bool CheckInternet();
    }
}
