/*
 * Adds to the group builder a method that appends one action button and returns a builder, so
 * additions can be chained. The button goes to Java by its handle, and the builder Java returns is
 * wrapped for the caller.
 */
using System;
using Android.Runtime;

namespace ElnoNix.Push.Notifications {

	public partial class NotificationActionButtonGroup {

		public partial class Builder {

			[Register ("addNotificationActionButton", "(Lcom/elnonix/push/notifications/NotificationActionButton;)Lcom/elnonix/push/notifications/NotificationActionButtonGroup$Builder;", "GetAddNotificationActionButton_Lcom_elnonix_push_notifications_NotificationActionButton_Handler")]
			public virtual unsafe Builder AddNotificationActionButton (global::ElnoNix.Push.Notifications.NotificationActionButton p0)
			{
				// The method ID is resolved on the first call and kept in a static field shared by
				// all builders.
				if (id_addNotificationActionButton_Lcom_elnonix_push_notifications_NotificationActionButton_ == IntPtr.Zero)
					id_addNotificationActionButton_Lcom_elnonix_push_notifications_NotificationActionButton_ = JNIEnv.GetMethodID (class_ref, "addNotificationActionButton", "(Lcom/elnonix/push/notifications/NotificationActionButton;)Lcom/elnonix/push/notifications/NotificationActionButtonGroup$Builder;");
				JValue* __args = stackalloc JValue [1];
				// The button is passed by its Java handle.
				__args [0] = new JValue (p0);
				// A subclass of Builder gets the Java implementation called nonvirtually, which
				// stops an override that calls base from recursing. When Java returns the same
				// builder object, the wrapper lookup yields the existing managed builder.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<Builder> (JNIEnv.CallObjectMethod (Handle, id_addNotificationActionButton_Lcom_elnonix_push_notifications_NotificationActionButton_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<Builder> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "addNotificationActionButton", "(Lcom/elnonix/push/notifications/NotificationActionButton;)Lcom/elnonix/push/notifications/NotificationActionButtonGroup$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}
