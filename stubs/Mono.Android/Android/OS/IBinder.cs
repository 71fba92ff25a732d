// Stand-in for Android's IBinder: an opaque token (a view's window token).
namespace Android.OS
{
    public partial interface IBinder
    {
    }
}
