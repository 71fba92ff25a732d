/*
 * Holds a Java push message handle and declares no members beyond class lookup and wrapping.
 * Managed code gets instances by wrapping handles, as when one is passed to a notification
 * factory.
 */
using System;
using Android.Runtime;

namespace ElnoNix.Push {

/// <summary>
/// A received push message.
/// </summary>
[global::Android.Runtime.Register ("com/elnonix/push/PushMessage", DoNotGenerateAcw=true)]
public sealed partial class PushMessage : global::Java.Lang.Object {
	internal static IntPtr java_class_handle;
	/// <summary>
	/// Class handle, looked up on first read and cached in java_class_handle.
	/// </summary>
	internal static IntPtr class_ref => JNIEnv.FindClass ("com/elnonix/push/PushMessage", ref java_class_handle);

	protected override IntPtr ThresholdClass => class_ref;

	protected override global::System.Type ThresholdType => typeof (PushMessage);

	/// <summary>
	/// Internal constructor that wraps an existing Java message handle.
	/// </summary>
	internal PushMessage (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}
}
}
