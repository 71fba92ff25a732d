/*
 * Wraps the Java default notification factory, so managed code can ask it for a notification and
 * for that notification's id for a given push message. Both calls look up and cache their Java
 * method IDs on first use. When the object is exactly this type, they then call the Java method
 * virtually. For a managed subclass they call this class's Java implementation directly, so that
 * an override calling base does not loop back into itself.
 */
using System;
using Android.Runtime;

namespace ElnoNix.Push.Notifications {

/// <summary>
/// The SDK's standard notification factory.
/// </summary>
[global::Android.Runtime.Register ("com/elnonix/push/notifications/DefaultNotificationFactory", DoNotGenerateAcw=true)]
public partial class DefaultNotificationFactory : global::ElnoNix.Push.Notifications.NotificationFactory {
	/// <summary>
	/// Hides the base class's cached class handle, so this type looks up and caches its own Java
	/// class.
	/// </summary>
	internal static new IntPtr java_class_handle;
	/// <summary>
	/// FindClass resolves the class on the first read and stores the handle in java_class_handle
	/// for later reads.
	/// </summary>
	internal static new IntPtr class_ref => JNIEnv.FindClass ("com/elnonix/push/notifications/DefaultNotificationFactory", ref java_class_handle);

	protected override IntPtr ThresholdClass => class_ref;

	protected override global::System.Type ThresholdType => typeof (DefaultNotificationFactory);

	/// <summary>
	/// Wraps an existing Java object handle; the transfer value says whether the wrapper takes over
	/// that reference.
	/// </summary>
	protected DefaultNotificationFactory (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}

	static IntPtr id_createNotification_Lcom_elnonix_push_PushMessage_I;
	[Register ("createNotification", "(Lcom/elnonix/push/PushMessage;I)Landroid/app/Notification;", "GetCreateNotification_Lcom_elnonix_push_PushMessage_IHandler")]
	public override unsafe global::Android.App.Notification CreateNotification (PushMessage p0, int p1)
	{
		// The method ID is looked up once and reused for the life of the loaded class.
		if (id_createNotification_Lcom_elnonix_push_PushMessage_I == IntPtr.Zero)
			id_createNotification_Lcom_elnonix_push_PushMessage_I = JNIEnv.GetMethodID (class_ref, "createNotification", "(Lcom/elnonix/push/PushMessage;I)Landroid/app/Notification;");
		// The argument block lives on the stack and is valid only during this call.
		JValue* __args = stackalloc JValue [2];
		__args [0] = new JValue (p0);
		__args [1] = new JValue (p1);
		// For an exact DefaultNotificationFactory the Java call dispatches normally. For a managed
		// subclass, a virtual call would reach that subclass's override again, so this class's
		// Java method is called nonvirtually instead. In both branches the returned Notification
		// wrapper takes ownership of the local reference.
		if (GetType () == ThresholdType)
			return global::Java.Lang.Object.GetObject<global::Android.App.Notification> (JNIEnv.CallObjectMethod (Handle, id_createNotification_Lcom_elnonix_push_PushMessage_I, __args), JniHandleOwnership.TransferLocalRef);
		else
			return global::Java.Lang.Object.GetObject<global::Android.App.Notification> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "createNotification", "(Lcom/elnonix/push/PushMessage;I)Landroid/app/Notification;"), __args), JniHandleOwnership.TransferLocalRef);
	}

	static IntPtr id_getNextId_Lcom_elnonix_push_PushMessage_;
	[Register ("getNextId", "(Lcom/elnonix/push/PushMessage;)I", "GetGetNextId_Lcom_elnonix_push_PushMessage_Handler")]
	public override unsafe int GetNextId (PushMessage p0)
	{
		if (id_getNextId_Lcom_elnonix_push_PushMessage_ == IntPtr.Zero)
			id_getNextId_Lcom_elnonix_push_PushMessage_ = JNIEnv.GetMethodID (class_ref, "getNextId", "(Lcom/elnonix/push/PushMessage;)I");
		JValue* __args = stackalloc JValue [1];
		__args [0] = new JValue (p0);
		// Same virtual or nonvirtual choice as in CreateNotification; the int result needs no
		// wrapping.
		if (GetType () == ThresholdType)
			return JNIEnv.CallIntMethod (Handle, id_getNextId_Lcom_elnonix_push_PushMessage_, __args);
		else
			return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getNextId", "(Lcom/elnonix/push/PushMessage;)I"), __args);
	}
}
}
