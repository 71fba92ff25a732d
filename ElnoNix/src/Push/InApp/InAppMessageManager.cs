/*
 * Exposes the setters of a Java in-app message manager to managed code. Each of the three
 * properties is write-only: its setter packs the value into one JValue and calls the void Java
 * setter of the same name on this object's handle. ShowPendingMessage forwards an Activity in the
 * same way. Method IDs are looked up on first use and kept in static fields.
 */
using System;
using Android.Runtime;

namespace ElnoNix.Push.InApp {

/// <summary>
/// Shows in-app messages (banners) over the running activity.
/// </summary>
[global::Android.Runtime.Register ("com/elnonix/push/iam/InAppMessageManager", DoNotGenerateAcw=true)]
public sealed partial class InAppMessageManager : global::Java.Lang.Object {
	internal static IntPtr java_class_handle;
	internal static IntPtr class_ref => JNIEnv.FindClass ("com/elnonix/push/iam/InAppMessageManager", ref java_class_handle);

	protected override IntPtr ThresholdClass => class_ref;

	protected override global::System.Type ThresholdType => typeof (InAppMessageManager);

	internal InAppMessageManager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}

	static IntPtr id_setAutoDisplayEnabled_Z;
	/// <summary>
	/// This property has only a set accessor bound to a Java setter, so managed code cannot read
	/// the value back through it.
	/// </summary>
	public unsafe bool AutoDisplayEnabled {
		[Register ("setAutoDisplayEnabled", "(Z)V", "")]
		set {
			if (id_setAutoDisplayEnabled_Z == IntPtr.Zero)
				id_setAutoDisplayEnabled_Z = JNIEnv.GetMethodID (class_ref, "setAutoDisplayEnabled", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			// The bool becomes a JNI boolean, matching the (Z)V signature, and the Java method
			// returns nothing.
			__args [0] = new JValue (value);
			JNIEnv.CallVoidMethod (Handle, id_setAutoDisplayEnabled_Z, __args);
		}
	}

	static IntPtr id_setDisplayAsapEnabled_Z;
	public unsafe bool DisplayAsapEnabled {
		[Register ("setDisplayAsapEnabled", "(Z)V", "")]
		set {
			if (id_setDisplayAsapEnabled_Z == IntPtr.Zero)
				id_setDisplayAsapEnabled_Z = JNIEnv.GetMethodID (class_ref, "setDisplayAsapEnabled", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (value);
			JNIEnv.CallVoidMethod (Handle, id_setDisplayAsapEnabled_Z, __args);
		}
	}

	static IntPtr id_setPendingMessage_Lcom_elnonix_push_iam_InAppMessage_;
	public unsafe global::ElnoNix.Push.InApp.InAppMessage PendingMessage {
		[Register ("setPendingMessage", "(Lcom/elnonix/push/iam/InAppMessage;)V", "")]
		set {
			if (id_setPendingMessage_Lcom_elnonix_push_iam_InAppMessage_ == IntPtr.Zero)
				id_setPendingMessage_Lcom_elnonix_push_iam_InAppMessage_ = JNIEnv.GetMethodID (class_ref, "setPendingMessage", "(Lcom/elnonix/push/iam/InAppMessage;)V");
			JValue* __args = stackalloc JValue [1];
			// The message goes to Java by its handle, and this setter stores nothing in managed
			// fields.
			__args [0] = new JValue (value);
			JNIEnv.CallVoidMethod (Handle, id_setPendingMessage_Lcom_elnonix_push_iam_InAppMessage_, __args);
		}
	}

	static IntPtr id_showPendingMessage_Landroid_app_Activity_;
	[Register ("showPendingMessage", "(Landroid/app/Activity;)V", "")]
	public unsafe void ShowPendingMessage (global::Android.App.Activity p0)
	{
		if (id_showPendingMessage_Landroid_app_Activity_ == IntPtr.Zero)
			id_showPendingMessage_Landroid_app_Activity_ = JNIEnv.GetMethodID (class_ref, "showPendingMessage", "(Landroid/app/Activity;)V");
		JValue* __args = stackalloc JValue [1];
		// The Activity is forwarded by its Java handle, and no managed checks run first.
		__args [0] = new JValue (p0);
		JNIEnv.CallVoidMethod (Handle, id_showPendingMessage_Landroid_app_Activity_, __args);
	}
}
}
