/*
 * Wraps a Java rich push inbox message by its handle. It provides class lookup and handle wrapping
 * and declares no other members.
 */
using System;
using Android.Runtime;

namespace ElnoNix.RichPush {

/// <summary>
/// A message of the rich push inbox.
/// </summary>
[global::Android.Runtime.Register ("com/elnonix/richpush/RichPushMessage", DoNotGenerateAcw=true)]
public sealed partial class RichPushMessage : global::Java.Lang.Object {
	internal static IntPtr java_class_handle;
	/// <summary>
	/// Class handle, found on first read and cached.
	/// </summary>
	internal static IntPtr class_ref => JNIEnv.FindClass ("com/elnonix/richpush/RichPushMessage", ref java_class_handle);

	protected override IntPtr ThresholdClass => class_ref;

	protected override global::System.Type ThresholdType => typeof (RichPushMessage);

	/// <summary>
	/// Internal constructor that wraps an existing Java message handle.
	/// </summary>
	internal RichPushMessage (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}
}
}
