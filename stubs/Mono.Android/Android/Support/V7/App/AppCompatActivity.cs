// Stand-in for the support library's AppCompatActivity: a FragmentActivity with the AppCompat theme.
namespace Android.Support.V7.App
{
    public partial class AppCompatActivity : V4.App.FragmentActivity
    {
    }
}
