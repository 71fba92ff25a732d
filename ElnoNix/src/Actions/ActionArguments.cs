/*
 * Managed peer of the Java ActionArguments class. It carries only its class lookup and the
 * constructor that wraps a handle, and it reaches actions as the argument of Perform.
 */
using System;
using Android.Runtime;

namespace ElnoNix.Actions {

/// <summary>
/// The arguments an action runs with.
/// </summary>
[global::Android.Runtime.Register ("com/elnonix/actions/ActionArguments", DoNotGenerateAcw=true)]
public sealed partial class ActionArguments : global::Java.Lang.Object {
	internal static IntPtr java_class_handle;
	internal static IntPtr class_ref => JNIEnv.FindClass ("com/elnonix/actions/ActionArguments", ref java_class_handle);

	protected override IntPtr ThresholdClass => class_ref;

	protected override global::System.Type ThresholdType => typeof (ActionArguments);

	/// <summary>
	/// Internal, so code outside this assembly gets instances by wrapping handles returned from
	/// Java.
	/// </summary>
	internal ActionArguments (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}
}
}
