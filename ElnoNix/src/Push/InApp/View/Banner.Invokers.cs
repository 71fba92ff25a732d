/*
 * Calls Java banner interface methods from managed code for Java objects that implement those
 * interfaces. IBannerOnActionClickListenerInvoker forwards OnActionClick, and IBannerInvoker
 * forwards the banner setters for the action button group, listeners, colors and text. Each method
 * resolves its JNI method ID on first use, packs its one argument into a stack JValue and makes a
 * void call on the wrapped Java object's handle.
 */
using System;
using Android.Runtime;

namespace ElnoNix.Push.InApp.View {

	internal partial class IBannerOnActionClickListenerInvoker {

		/// <summary>
		/// A virtual JNI call is made, so the Java object's own onActionClick implementation runs.
		/// </summary>
		[Register ("onActionClick", "(Lcom/elnonix/push/notifications/NotificationActionButton;)V", "")]
		public unsafe void OnActionClick (global::ElnoNix.Push.Notifications.NotificationActionButton p0)
		{
			if (id_onActionClick_Lcom_elnonix_push_notifications_NotificationActionButton_ == IntPtr.Zero)
				id_onActionClick_Lcom_elnonix_push_notifications_NotificationActionButton_ = JNIEnv.GetMethodID (class_ref, "onActionClick", "(Lcom/elnonix/push/notifications/NotificationActionButton;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// Handle is read through the Java.Lang.Object cast, so the call targets the Java
			// object that this invoker wraps.
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onActionClick_Lcom_elnonix_push_notifications_NotificationActionButton_, __args);
		}
	}

	internal partial class IBannerInvoker {

		/// <summary>
		/// Every IBannerInvoker method follows the same steps: resolve the ID once, make one
		/// CallVoidMethod with one argument, and get no value back.
		/// </summary>
		[Register ("setNotificationActionButtonGroup", "(Lcom/elnonix/push/notifications/NotificationActionButtonGroup;)V", "")]
		public unsafe void SetNotificationActionButtonGroup (global::ElnoNix.Push.Notifications.NotificationActionButtonGroup p0)
		{
			if (id_setNotificationActionButtonGroup_Lcom_elnonix_push_notifications_NotificationActionButtonGroup_ == IntPtr.Zero)
				id_setNotificationActionButtonGroup_Lcom_elnonix_push_notifications_NotificationActionButtonGroup_ = JNIEnv.GetMethodID (class_ref, "setNotificationActionButtonGroup", "(Lcom/elnonix/push/notifications/NotificationActionButtonGroup;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setNotificationActionButtonGroup_Lcom_elnonix_push_notifications_NotificationActionButtonGroup_, __args);
		}

		[Register ("setOnActionClickListener", "(Lcom/elnonix/push/iam/view/Banner$OnActionClickListener;)V", "")]
		public unsafe void SetOnActionClickListener (global::ElnoNix.Push.InApp.View.IBannerOnActionClickListener p0)
		{
			if (id_setOnActionClickListener_Lcom_elnonix_push_iam_view_Banner_OnActionClickListener_ == IntPtr.Zero)
				id_setOnActionClickListener_Lcom_elnonix_push_iam_view_Banner_OnActionClickListener_ = JNIEnv.GetMethodID (class_ref, "setOnActionClickListener", "(Lcom/elnonix/push/iam/view/Banner$OnActionClickListener;)V");
			JValue* __args = stackalloc JValue [1];
			// The listener is passed as an object handle, so any later callbacks from Java reach
			// the object behind that handle.
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setOnActionClickListener_Lcom_elnonix_push_iam_view_Banner_OnActionClickListener_, __args);
		}

		[Register ("setOnDismissClickListener", "(Lcom/elnonix/push/iam/view/Banner$OnDismissClickListener;)V", "")]
		public unsafe void SetOnDismissClickListener (global::ElnoNix.Push.InApp.View.IBannerOnDismissClickListener p0)
		{
			if (id_setOnDismissClickListener_Lcom_elnonix_push_iam_view_Banner_OnDismissClickListener_ == IntPtr.Zero)
				id_setOnDismissClickListener_Lcom_elnonix_push_iam_view_Banner_OnDismissClickListener_ = JNIEnv.GetMethodID (class_ref, "setOnDismissClickListener", "(Lcom/elnonix/push/iam/view/Banner$OnDismissClickListener;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setOnDismissClickListener_Lcom_elnonix_push_iam_view_Banner_OnDismissClickListener_, __args);
		}

		/// <summary>
		/// The colors here are primitive ints, per the (I)V signature, unlike the boxed Integer
		/// that InAppMessage.Builder.SetPrimaryColor takes.
		/// </summary>
		[Register ("setPrimaryColor", "(I)V", "")]
		public unsafe void SetPrimaryColor (int p0)
		{
			if (id_setPrimaryColor_I == IntPtr.Zero)
				id_setPrimaryColor_I = JNIEnv.GetMethodID (class_ref, "setPrimaryColor", "(I)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setPrimaryColor_I, __args);
		}

		[Register ("setSecondaryColor", "(I)V", "")]
		public unsafe void SetSecondaryColor (int p0)
		{
			if (id_setSecondaryColor_I == IntPtr.Zero)
				id_setSecondaryColor_I = JNIEnv.GetMethodID (class_ref, "setSecondaryColor", "(I)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setSecondaryColor_I, __args);
		}

		/// <summary>
		/// The text must be a Java ICharSequence passed by handle. A C# string is not one, so it
		/// has to be wrapped in a Java char sequence first.
		/// </summary>
		[Register ("setText", "(Ljava/lang/CharSequence;)V", "")]
		public unsafe void SetText (global::Java.Lang.ICharSequence p0)
		{
			if (id_setText_Ljava_lang_CharSequence_ == IntPtr.Zero)
				id_setText_Ljava_lang_CharSequence_ = JNIEnv.GetMethodID (class_ref, "setText", "(Ljava/lang/CharSequence;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setText_Ljava_lang_CharSequence_, __args);
		}
	}
}
