/*
 * Managed peer for the Java location request options class. It binds that class through class_ref
 * and takes existing Java references through its internal constructor, so this part creates no new
 * instances.
 */
using System;
using Android.Runtime;

namespace ElnoNix.Location {

/// <summary>
/// How locations are to be requested.
/// </summary>
[global::Android.Runtime.Register ("com/elnonix/location/LocationRequestOptions", DoNotGenerateAcw=true)]
public sealed partial class LocationRequestOptions : global::Java.Lang.Object {
	internal static IntPtr java_class_handle;
	internal static IntPtr class_ref => JNIEnv.FindClass ("com/elnonix/location/LocationRequestOptions", ref java_class_handle);

	protected override IntPtr ThresholdClass => class_ref;

	protected override global::System.Type ThresholdType => typeof (LocationRequestOptions);

	internal LocationRequestOptions (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}
}
}
