/*
 * Forwards the banner setters of a Java-backed banner view to the Java methods of the same name.
 * Each setter looks up its method ID once, passes one argument in a stack JValue, and picks one of
 * two ways to call. An exact instance uses virtual dispatch. A managed subclass, whose GetType()
 * differs from ThresholdType, gets a non-virtual call through ThresholdClass, so a base call from
 * an override reaches Java instead of looping back into the override.
 */
using System;
using Android.Runtime;

namespace ElnoNix.Push.InApp.View {

	public partial class BannerView {

		/// <summary>
		/// The handler name in Register connects Java calls of setNotificationActionButtonGroup to
		/// managed overrides of this method.
		/// </summary>
		[Register ("setNotificationActionButtonGroup", "(Lcom/elnonix/push/notifications/NotificationActionButtonGroup;)V", "GetSetNotificationActionButtonGroup_Lcom_elnonix_push_notifications_NotificationActionButtonGroup_Handler")]
		public virtual unsafe void SetNotificationActionButtonGroup (global::ElnoNix.Push.Notifications.NotificationActionButtonGroup p0)
		{
			if (id_setNotificationActionButtonGroup_Lcom_elnonix_push_notifications_NotificationActionButtonGroup_ == IntPtr.Zero)
				id_setNotificationActionButtonGroup_Lcom_elnonix_push_notifications_NotificationActionButtonGroup_ = JNIEnv.GetMethodID (class_ref, "setNotificationActionButtonGroup", "(Lcom/elnonix/push/notifications/NotificationActionButtonGroup;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// The non-virtual branch looks up its method ID on ThresholdClass on each call rather
			// than reusing the cached static ID.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_setNotificationActionButtonGroup_Lcom_elnonix_push_notifications_NotificationActionButtonGroup_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setNotificationActionButtonGroup", "(Lcom/elnonix/push/notifications/NotificationActionButtonGroup;)V"), __args);
		}

		[Register ("setOnActionClickListener", "(Lcom/elnonix/push/iam/view/Banner$OnActionClickListener;)V", "GetSetOnActionClickListener_Lcom_elnonix_push_iam_view_Banner_OnActionClickListener_Handler")]
		public virtual unsafe void SetOnActionClickListener (global::ElnoNix.Push.InApp.View.IBannerOnActionClickListener p0)
		{
			if (id_setOnActionClickListener_Lcom_elnonix_push_iam_view_Banner_OnActionClickListener_ == IntPtr.Zero)
				id_setOnActionClickListener_Lcom_elnonix_push_iam_view_Banner_OnActionClickListener_ = JNIEnv.GetMethodID (class_ref, "setOnActionClickListener", "(Lcom/elnonix/push/iam/view/Banner$OnActionClickListener;)V");
			JValue* __args = stackalloc JValue [1];
			// The listener is forwarded by its Java handle on either path.
			__args [0] = new JValue (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_setOnActionClickListener_Lcom_elnonix_push_iam_view_Banner_OnActionClickListener_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setOnActionClickListener", "(Lcom/elnonix/push/iam/view/Banner$OnActionClickListener;)V"), __args);
		}

		[Register ("setOnDismissClickListener", "(Lcom/elnonix/push/iam/view/Banner$OnDismissClickListener;)V", "GetSetOnDismissClickListener_Lcom_elnonix_push_iam_view_Banner_OnDismissClickListener_Handler")]
		public virtual unsafe void SetOnDismissClickListener (global::ElnoNix.Push.InApp.View.IBannerOnDismissClickListener p0)
		{
			if (id_setOnDismissClickListener_Lcom_elnonix_push_iam_view_Banner_OnDismissClickListener_ == IntPtr.Zero)
				id_setOnDismissClickListener_Lcom_elnonix_push_iam_view_Banner_OnDismissClickListener_ = JNIEnv.GetMethodID (class_ref, "setOnDismissClickListener", "(Lcom/elnonix/push/iam/view/Banner$OnDismissClickListener;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_setOnDismissClickListener_Lcom_elnonix_push_iam_view_Banner_OnDismissClickListener_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setOnDismissClickListener", "(Lcom/elnonix/push/iam/view/Banner$OnDismissClickListener;)V"), __args);
		}

		/// <summary>
		/// The color is a primitive int for the (I)V signature. Its path is chosen by the same
		/// GetType() check as the other setters.
		/// </summary>
		[Register ("setPrimaryColor", "(I)V", "GetSetPrimaryColor_IHandler")]
		public virtual unsafe void SetPrimaryColor (int p0)
		{
			if (id_setPrimaryColor_I == IntPtr.Zero)
				id_setPrimaryColor_I = JNIEnv.GetMethodID (class_ref, "setPrimaryColor", "(I)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_setPrimaryColor_I, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setPrimaryColor", "(I)V"), __args);
		}

		[Register ("setSecondaryColor", "(I)V", "GetSetSecondaryColor_IHandler")]
		public virtual unsafe void SetSecondaryColor (int p0)
		{
			if (id_setSecondaryColor_I == IntPtr.Zero)
				id_setSecondaryColor_I = JNIEnv.GetMethodID (class_ref, "setSecondaryColor", "(I)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_setSecondaryColor_I, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setSecondaryColor", "(I)V"), __args);
		}

		/// <summary>
		/// The text must be a Java ICharSequence and goes to Java by its handle, so a C# string
		/// needs wrapping first.
		/// </summary>
		[Register ("setText", "(Ljava/lang/CharSequence;)V", "GetSetText_Ljava_lang_CharSequence_Handler")]
		public virtual unsafe void SetText (global::Java.Lang.ICharSequence p0)
		{
			if (id_setText_Ljava_lang_CharSequence_ == IntPtr.Zero)
				id_setText_Ljava_lang_CharSequence_ = JNIEnv.GetMethodID (class_ref, "setText", "(Ljava/lang/CharSequence;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_setText_Ljava_lang_CharSequence_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setText", "(Ljava/lang/CharSequence;)V"), __args);
		}
	}
}
