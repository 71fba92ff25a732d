// Stand-in for Xamarin.Android's Java.Lang.String: a Java string peer over the stand-in Java side.
using System;
using Android.Runtime;

namespace Java.Lang
{
	[Register ("java/lang/String", DoNotGenerateAcw = true)]
	public sealed partial class String : Object, ICharSequence
	{
		internal String (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		public String (string value) : base (JNIEnv.NewString (value), JniHandleOwnership.TransferLocalRef)
		{
		}

		public override string ToString ()
		{
			return JNIEnv.GetString (Handle, JniHandleOwnership.DoNotTransfer);
		}
	}
}
