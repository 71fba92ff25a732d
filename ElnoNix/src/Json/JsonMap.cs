/*
 * Wraps a Java JSON map as a managed peer that has no members here. Instances come from existing
 * Java references given to the internal constructor, as in EventInvoker.EventData.
 */
using System;
using Android.Runtime;

namespace ElnoNix.Json {

/// <summary>
/// An immutable JSON object.
/// </summary>
[global::Android.Runtime.Register ("com/elnonix/json/JsonMap", DoNotGenerateAcw=true)]
public sealed partial class JsonMap : global::Java.Lang.Object {
	internal static IntPtr java_class_handle;
	internal static IntPtr class_ref => JNIEnv.FindClass ("com/elnonix/json/JsonMap", ref java_class_handle);

	protected override IntPtr ThresholdClass => class_ref;

	protected override global::System.Type ThresholdType => typeof (JsonMap);

	internal JsonMap (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}
}
}
