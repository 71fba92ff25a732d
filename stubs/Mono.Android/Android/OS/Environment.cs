// Stand-in for Android's Environment: the app names it only in a using alias, so it holds nothing.
namespace Android.OS
{
    public partial class Environment : Java.Lang.Object
    {
    }
}
