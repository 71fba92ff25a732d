/*
 * Managed peer of the Java AssociatedIdentifiers class and its nested Editor. Each class caches
 * its own JNI class reference and has only a constructor that wraps a handle, so instances here
 * come from handles returned by Java.
 */
using System;
using Android.Runtime;

namespace ElnoNix.Analytics {

/// <summary>
/// Identifiers associated with the device, edited through its Editor.
/// </summary>
[global::Android.Runtime.Register ("com/elnonix/analytics/AssociatedIdentifiers", DoNotGenerateAcw=true)]
public sealed partial class AssociatedIdentifiers : global::Java.Lang.Object {
	/// <summary>
	/// Filled by FindClass on the first read of class_ref, then reused.
	/// </summary>
	internal static IntPtr java_class_handle;
	internal static IntPtr class_ref => JNIEnv.FindClass ("com/elnonix/analytics/AssociatedIdentifiers", ref java_class_handle);

	protected override IntPtr ThresholdClass => class_ref;

	protected override global::System.Type ThresholdType => typeof (AssociatedIdentifiers);

	/// <summary>
	/// Internal, so outside code gets this type only by wrapping a Java handle.
	/// </summary>
	internal AssociatedIdentifiers (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}

	[global::Android.Runtime.Register ("com/elnonix/analytics/AssociatedIdentifiers$Editor", DoNotGenerateAcw=true)]
	public sealed partial class Editor : global::Java.Lang.Object {
		/// <summary>
		/// The nested Editor hides the outer fields with its own, so the two classes never share a
		/// cached handle.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref => JNIEnv.FindClass ("com/elnonix/analytics/AssociatedIdentifiers$Editor", ref java_class_handle);

		protected override IntPtr ThresholdClass => class_ref;

		protected override global::System.Type ThresholdType => typeof (Editor);

		/// <summary>
		/// Internal, like the outer constructor, so an Editor is obtained by wrapping a handle from
		/// Java.
		/// </summary>
		internal Editor (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
}
