using System;
using Android.Webkit;
using Java.Lang;

namespace fenlaRix.droid
{
	/// <summary>
	/// Callback for JavaScript calls whose result is not needed.
	/// </summary>
	public class JavaScriptResultCallbackDoNothing : Java.Lang.Object, IValueCallback
	{
		public void OnReceiveValue(Java.Lang.Object value)
		{
			// do nothing, we call this when we want to clear or delete something
			// from the web view using javascript but nothing is returned
		}
	}
}
