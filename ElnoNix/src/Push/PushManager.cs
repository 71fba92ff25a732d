/*
 * Wraps the Java push manager. It offers a write-only switch for user notifications, a read of the
 * device's tags, a factory for tag editors and a call to update the registration. Instances come
 * from wrapping a Java handle, such as the one returned by UAirship.PushManager. Each member looks
 * up its Java method ID once, then calls the method on the wrapped object.
 */
using System;
using Android.Runtime;

namespace ElnoNix.Push {

/// <summary>
/// Push registration: notifications switch, device tags and their editor.
/// </summary>
[global::Android.Runtime.Register ("com/elnonix/push/PushManager", DoNotGenerateAcw=true)]
public sealed partial class PushManager : global::Java.Lang.Object {
	internal static IntPtr java_class_handle;
	/// <summary>
	/// Class handle, looked up and cached on first read.
	/// </summary>
	internal static IntPtr class_ref => JNIEnv.FindClass ("com/elnonix/push/PushManager", ref java_class_handle);

	protected override IntPtr ThresholdClass => class_ref;

	protected override global::System.Type ThresholdType => typeof (PushManager);

	internal PushManager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}

	static IntPtr id_setUserNotificationsEnabled_Z;
	/// <summary>
	/// Set-only: there is no getter here, and the bool crosses as a Java boolean, signature Z.
	/// </summary>
	public unsafe bool UserNotificationsEnabled {
		[Register ("setUserNotificationsEnabled", "(Z)V", "")]
		set {
			if (id_setUserNotificationsEnabled_Z == IntPtr.Zero)
				id_setUserNotificationsEnabled_Z = JNIEnv.GetMethodID (class_ref, "setUserNotificationsEnabled", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			// The managed bool becomes a JNI boolean argument.
			__args [0] = new JValue (value);
			JNIEnv.CallVoidMethod (Handle, id_setUserNotificationsEnabled_Z, __args);
		}
	}

	static IntPtr id_getTags;
	/// <summary>
	/// Each read calls getTags again and wraps the returned java.util.Set as a managed collection
	/// of strings.
	/// </summary>
	public unsafe global::System.Collections.Generic.ICollection<string> Tags {
		[Register ("getTags", "()Ljava/util/Set;", "")]
		get {
			if (id_getTags == IntPtr.Zero)
				id_getTags = JNIEnv.GetMethodID (class_ref, "getTags", "()Ljava/util/Set;");
			return global::Android.Runtime.JavaSet<string>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getTags), JniHandleOwnership.TransferLocalRef);
		}
	}

	static IntPtr id_editTags;
	/// <summary>
	/// Each call asks Java for an editor and wraps it; tag changes are then made through that
	/// editor.
	/// </summary>
	[Register ("editTags", "()Lcom/elnonix/push/TagEditor;", "")]
	public unsafe global::ElnoNix.Push.TagEditor EditTags ()
	{
		if (id_editTags == IntPtr.Zero)
			id_editTags = JNIEnv.GetMethodID (class_ref, "editTags", "()Lcom/elnonix/push/TagEditor;");
		return global::Java.Lang.Object.GetObject<global::ElnoNix.Push.TagEditor> (JNIEnv.CallObjectMethod (Handle, id_editTags), JniHandleOwnership.TransferLocalRef);
	}

	static IntPtr id_updateRegistration;
	[Register ("updateRegistration", "()V", "")]
	public unsafe void UpdateRegistration ()
	{
		if (id_updateRegistration == IntPtr.Zero)
			id_updateRegistration = JNIEnv.GetMethodID (class_ref, "updateRegistration", "()V");
		// Takes no arguments and returns no result; the call goes straight to the Java object.
		JNIEnv.CallVoidMethod (Handle, id_updateRegistration);
	}
}
}
