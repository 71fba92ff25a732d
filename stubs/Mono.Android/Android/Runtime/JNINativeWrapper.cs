// Stand-in for Xamarin.Android's JNINativeWrapper: hands the callback delegate back unwrapped (no native frames here).
using System;

namespace Android.Runtime
{
	public static class JNINativeWrapper
	{
		public static Delegate CreateDelegate (Delegate dlg)
		{
			return dlg;
		}
	}
}
