// Stand-in for Android's RemoteInput: the type the push library's remote-input wrapper hands out (no members used).
using Android.Runtime;

namespace Android.App
{
	[Register ("android/app/RemoteInput", DoNotGenerateAcw = true)]
	public sealed partial class RemoteInput : Java.Lang.Object
	{
	}
}
