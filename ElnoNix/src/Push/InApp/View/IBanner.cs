/*
 * Declares the managed face of a Java banner view and of its two click-listener interfaces. Each
 * member's Register attribute pairs it with a Java method name and JNI signature. It also names an
 * invoker type and handler that route calls between the two sides. A managed call on a wrapped
 * Java banner goes through the invoker, and a Java call on a managed implementation arrives
 * through the handler. The listeners set here are how the banner reports a press: an action-button
 * press carries the pressed button, and a dismiss press carries nothing.
 */
using System;
using Android.Runtime;

namespace ElnoNix.Push.InApp.View {

/// <summary>
/// A banner view for in-app messages.
/// </summary>
[Register ("com/elnonix/push/iam/view/Banner", "", "ElnoNix.Push.InApp.View.IBannerInvoker")]
public partial interface IBanner : IJavaObject {

	/// <summary>
	/// Signature (L...;)V: one object argument, the button group, and no result.
	/// </summary>
	[Register ("setNotificationActionButtonGroup", "(Lcom/elnonix/push/notifications/NotificationActionButtonGroup;)V", "GetSetNotificationActionButtonGroup_Lcom_elnonix_push_notifications_NotificationActionButtonGroup_Handler:ElnoNix.Push.InApp.View.IBannerInvoker, AirshipBindings")]
	void SetNotificationActionButtonGroup (global::ElnoNix.Push.Notifications.NotificationActionButtonGroup p0);

	/// <summary>
	/// The listener types taken here and below are the managed forms of the Java nested interfaces
	/// Banner$OnActionClickListener and Banner$OnDismissClickListener named in these signatures.
	/// </summary>
	[Register ("setOnActionClickListener", "(Lcom/elnonix/push/iam/view/Banner$OnActionClickListener;)V", "GetSetOnActionClickListener_Lcom_elnonix_push_iam_view_Banner_OnActionClickListener_Handler:ElnoNix.Push.InApp.View.IBannerInvoker, AirshipBindings")]
	void SetOnActionClickListener (global::ElnoNix.Push.InApp.View.IBannerOnActionClickListener p0);

	[Register ("setOnDismissClickListener", "(Lcom/elnonix/push/iam/view/Banner$OnDismissClickListener;)V", "GetSetOnDismissClickListener_Lcom_elnonix_push_iam_view_Banner_OnDismissClickListener_Handler:ElnoNix.Push.InApp.View.IBannerInvoker, AirshipBindings")]
	void SetOnDismissClickListener (global::ElnoNix.Push.InApp.View.IBannerOnDismissClickListener p0);

	/// <summary>
	/// The color crosses as a plain Java int, signature (I)V.
	/// </summary>
	[Register ("setPrimaryColor", "(I)V", "GetSetPrimaryColor_IHandler:ElnoNix.Push.InApp.View.IBannerInvoker, AirshipBindings")]
	void SetPrimaryColor (int p0);

	[Register ("setSecondaryColor", "(I)V", "GetSetSecondaryColor_IHandler:ElnoNix.Push.InApp.View.IBannerInvoker, AirshipBindings")]
	void SetSecondaryColor (int p0);

	/// <summary>
	/// Takes a Java CharSequence rather than a managed string, so a string must first be wrapped in
	/// a Java object such as Java.Lang.String.
	/// </summary>
	[Register ("setText", "(Ljava/lang/CharSequence;)V", "GetSetText_Ljava_lang_CharSequence_Handler:ElnoNix.Push.InApp.View.IBannerInvoker, AirshipBindings")]
	void SetText (global::Java.Lang.ICharSequence p0);
}

[Register ("com/elnonix/push/iam/view/Banner$OnActionClickListener", "", "ElnoNix.Push.InApp.View.IBannerOnActionClickListenerInvoker")]
public partial interface IBannerOnActionClickListener : IJavaObject {

	/// <summary>
	/// Receives a single NotificationActionButton and returns nothing.
	/// </summary>
	[Register ("onActionClick", "(Lcom/elnonix/push/notifications/NotificationActionButton;)V", "GetOnActionClick_Lcom_elnonix_push_notifications_NotificationActionButton_Handler:ElnoNix.Push.InApp.View.IBannerOnActionClickListenerInvoker, AirshipBindings")]
	void OnActionClick (global::ElnoNix.Push.Notifications.NotificationActionButton p0);
}

[Register ("com/elnonix/push/iam/view/Banner$OnDismissClickListener", "", "ElnoNix.Push.InApp.View.IBannerOnDismissClickListenerInvoker")]
public partial interface IBannerOnDismissClickListener : IJavaObject {

	/// <summary>
	/// Takes no arguments, so a dismiss press passes no data to the listener.
	/// </summary>
	[Register ("onDismissClick", "()V", "GetOnDismissClickHandler:ElnoNix.Push.InApp.View.IBannerOnDismissClickListenerInvoker, AirshipBindings")]
	void OnDismissClick ();
}
}
