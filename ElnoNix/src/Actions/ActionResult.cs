/*
 * Managed peer of the Java ActionResult class. Action.Perform produces instances by wrapping the
 * handle Java returns.
 */
using System;
using Android.Runtime;

namespace ElnoNix.Actions {

/// <summary>
/// What an action run gives back.
/// </summary>
[global::Android.Runtime.Register ("com/elnonix/actions/ActionResult", DoNotGenerateAcw=true)]
public sealed partial class ActionResult : global::Java.Lang.Object {
	internal static IntPtr java_class_handle;
	internal static IntPtr class_ref => JNIEnv.FindClass ("com/elnonix/actions/ActionResult", ref java_class_handle);

	protected override IntPtr ThresholdClass => class_ref;

	protected override global::System.Type ThresholdType => typeof (ActionResult);

	/// <summary>
	/// Internal, so outside code gets instances by wrapping handles that Java returns.
	/// </summary>
	internal ActionResult (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}
}
}
