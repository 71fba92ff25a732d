/*
 * Gives managed code a usable object for a Java notification factory reached only through the
 * abstract type. Unlike DefaultNotificationFactory, these overrides skip the type check and always
 * call virtually, so the wrapped Java object's own class picks the implementation.
 */
using System;
using Android.Runtime;

namespace ElnoNix.Push.Notifications {

	internal partial class NotificationFactoryInvoker {

		[Register ("createNotification", "(Lcom/elnonix/push/PushMessage;I)Landroid/app/Notification;", "GetCreateNotification_Lcom_elnonix_push_PushMessage_IHandler")]
		public override unsafe global::Android.App.Notification CreateNotification (PushMessage p0, int p1)
		{
			// The method ID is cached on first use in a static field.
			if (id_createNotification_Lcom_elnonix_push_PushMessage_I == IntPtr.Zero)
				id_createNotification_Lcom_elnonix_push_PushMessage_I = JNIEnv.GetMethodID (class_ref, "createNotification", "(Lcom/elnonix/push/PushMessage;I)Landroid/app/Notification;");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			// A virtual call on the wrapped object; the returned Notification takes over the local
			// reference.
			return global::Java.Lang.Object.GetObject<global::Android.App.Notification> (JNIEnv.CallObjectMethod (Handle, id_createNotification_Lcom_elnonix_push_PushMessage_I, __args), JniHandleOwnership.TransferLocalRef);
		}

		[Register ("getNextId", "(Lcom/elnonix/push/PushMessage;)I", "GetGetNextId_Lcom_elnonix_push_PushMessage_Handler")]
		public override unsafe int GetNextId (PushMessage p0)
		{
			if (id_getNextId_Lcom_elnonix_push_PushMessage_ == IntPtr.Zero)
				id_getNextId_Lcom_elnonix_push_PushMessage_ = JNIEnv.GetMethodID (class_ref, "getNextId", "(Lcom/elnonix/push/PushMessage;)I");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// The int result is returned as is.
			return JNIEnv.CallIntMethod (Handle, id_getNextId_Lcom_elnonix_push_PushMessage_, __args);
		}
	}
}
