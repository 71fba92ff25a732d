/*
 * Entry wrapper for the Java SDK object. TakeOff starts it with an application and a
 * configuration, and Shared returns the running instance. Three properties hand out its analytics,
 * in-app message and push managers. TakeOff calls the static Java takeOff and then, if a callback
 * was given, immediately calls Shared and passes the result, on the same thread. The component
 * properties each make a fresh Java call on every read.
 */
using System;
using Android.Runtime;

namespace ElnoNix {

/// <summary>
/// The SDK's entry point: take-off, then the shared instance and its components.
/// </summary>
[global::Android.Runtime.Register ("com/elnonix/UAirship", DoNotGenerateAcw=true)]
public sealed partial class UAirship : global::Java.Lang.Object {
	internal static IntPtr java_class_handle;
	/// <summary>
	/// Class handle, looked up once; static calls use it in place of an object.
	/// </summary>
	internal static IntPtr class_ref => JNIEnv.FindClass ("com/elnonix/UAirship", ref java_class_handle);

	protected override IntPtr ThresholdClass => class_ref;

	protected override global::System.Type ThresholdType => typeof (UAirship);

	internal UAirship (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}

	static IntPtr id_takeOff_Landroid_app_Application_Lcom_elnonix_AirshipConfigOptions_;
	/// <summary>
	/// Takes off the SDK with the given options; the ready callback then gets the shared instance
	/// (binding addition over takeOff(Application, AirshipConfigOptions)).
	/// </summary>
	public static unsafe void TakeOff (global::Android.App.Application p0, global::ElnoNix.AirshipConfigOptions p1, Action<global::ElnoNix.UAirship> p2)
	{
		// Uses GetStaticMethodID because takeOff is a static Java method.
		if (id_takeOff_Landroid_app_Application_Lcom_elnonix_AirshipConfigOptions_ == IntPtr.Zero)
			id_takeOff_Landroid_app_Application_Lcom_elnonix_AirshipConfigOptions_ = JNIEnv.GetStaticMethodID (class_ref, "takeOff", "(Landroid/app/Application;Lcom/elnonix/AirshipConfigOptions;)V");
		JValue* __args = stackalloc JValue [2];
		__args [0] = new JValue (p0);
		__args [1] = new JValue (p1);
		// A static call: the class handle takes the place of an object handle.
		JNIEnv.CallStaticVoidMethod (class_ref, id_takeOff_Landroid_app_Application_Lcom_elnonix_AirshipConfigOptions_, __args);
		// The callback runs synchronously right after takeOff returns. With a null callback,
		// nothing more happens.
		if (p2 != null)
			p2 (Shared ());
	}

	static IntPtr id_shared;
	[Register ("shared", "()Lcom/elnonix/UAirship;", "")]
	public static unsafe global::ElnoNix.UAirship Shared ()
	{
		if (id_shared == IntPtr.Zero)
			id_shared = JNIEnv.GetStaticMethodID (class_ref, "shared", "()Lcom/elnonix/UAirship;");
		// The local reference from the static call passes to the wrapper.
		return global::Java.Lang.Object.GetObject<global::ElnoNix.UAirship> (JNIEnv.CallStaticObjectMethod (class_ref, id_shared), JniHandleOwnership.TransferLocalRef);
	}

	static IntPtr id_getAnalytics;
	public unsafe global::ElnoNix.Analytics.Analytics Analytics {
		[Register ("getAnalytics", "()Lcom/elnonix/analytics/Analytics;", "")]
		get {
			if (id_getAnalytics == IntPtr.Zero)
				id_getAnalytics = JNIEnv.GetMethodID (class_ref, "getAnalytics", "()Lcom/elnonix/analytics/Analytics;");
			// Each read calls getAnalytics again and wraps the result.
			return global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.Analytics> (JNIEnv.CallObjectMethod (Handle, id_getAnalytics), JniHandleOwnership.TransferLocalRef);
		}
	}

	static IntPtr id_getInAppMessageManager;
	public unsafe global::ElnoNix.Push.InApp.InAppMessageManager InAppMessageManager {
		[Register ("getInAppMessageManager", "()Lcom/elnonix/push/iam/InAppMessageManager;", "")]
		get {
			if (id_getInAppMessageManager == IntPtr.Zero)
				id_getInAppMessageManager = JNIEnv.GetMethodID (class_ref, "getInAppMessageManager", "()Lcom/elnonix/push/iam/InAppMessageManager;");
			// Each read calls getInAppMessageManager again and wraps the result.
			return global::Java.Lang.Object.GetObject<global::ElnoNix.Push.InApp.InAppMessageManager> (JNIEnv.CallObjectMethod (Handle, id_getInAppMessageManager), JniHandleOwnership.TransferLocalRef);
		}
	}

	static IntPtr id_getPushManager;
	public unsafe global::ElnoNix.Push.PushManager PushManager {
		[Register ("getPushManager", "()Lcom/elnonix/push/PushManager;", "")]
		get {
			if (id_getPushManager == IntPtr.Zero)
				id_getPushManager = JNIEnv.GetMethodID (class_ref, "getPushManager", "()Lcom/elnonix/push/PushManager;");
			// Each read calls getPushManager again; the wrapper can then be used for tags and
			// registration.
			return global::Java.Lang.Object.GetObject<global::ElnoNix.Push.PushManager> (JNIEnv.CallObjectMethod (Handle, id_getPushManager), JniHandleOwnership.TransferLocalRef);
		}
	}
}
}
