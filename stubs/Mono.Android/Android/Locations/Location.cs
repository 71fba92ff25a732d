// Stand-in for Android's Location: the type the push library's location recording takes (no members used).
using Android.Runtime;

namespace Android.Locations
{
	[Register ("android/location/Location", DoNotGenerateAcw = true)]
	public partial class Location : Java.Lang.Object
	{
	}
}
