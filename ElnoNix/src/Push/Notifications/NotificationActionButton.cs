/*
 * Wraps a Java notification action button and its builder. A managed caller creates a Builder from
 * a string, which creates the Java builder object, then calls Build to get a wrapped button. The
 * button class here offers only the handle-wrapping constructor. Each type caches its Java class
 * and method IDs in static fields on first use.
 */
using System;
using Android.Runtime;

namespace ElnoNix.Push.Notifications {

/// <summary>
/// A button of a notification or banner, made with its Builder from the button id.
/// </summary>
[global::Android.Runtime.Register ("com/elnonix/push/notifications/NotificationActionButton", DoNotGenerateAcw=true)]
public sealed partial class NotificationActionButton : global::Java.Lang.Object {
	/// <summary>
	/// Class handle cache, filled by FindClass on the first read of class_ref.
	/// </summary>
	internal static IntPtr java_class_handle;
	internal static IntPtr class_ref => JNIEnv.FindClass ("com/elnonix/push/notifications/NotificationActionButton", ref java_class_handle);

	protected override IntPtr ThresholdClass => class_ref;

	protected override global::System.Type ThresholdType => typeof (NotificationActionButton);

	/// <summary>
	/// Internal, so managed code outside the assembly obtains buttons from Build.
	/// </summary>
	internal NotificationActionButton (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}

	[global::Android.Runtime.Register ("com/elnonix/push/notifications/NotificationActionButton$Builder", DoNotGenerateAcw=true)]
	public sealed partial class Builder : global::Java.Lang.Object {
		/// <summary>
		/// The nested builder keeps its own class cache, separate from the button's.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref => JNIEnv.FindClass ("com/elnonix/push/notifications/NotificationActionButton$Builder", ref java_class_handle);

		protected override IntPtr ThresholdClass => class_ref;

		protected override global::System.Type ThresholdType => typeof (Builder);

		internal Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static IntPtr id_ctor_Ljava_lang_String_;
		[Register (".ctor", "(Ljava/lang/String;)V", "")]
		public unsafe Builder (string p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means the Java peer already exists, so no second Java builder is
			// created.
			if (Handle != IntPtr.Zero)
				return;
			// The string is copied into a new Java string held as a local reference.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				if (id_ctor_Ljava_lang_String_ == IntPtr.Zero)
					id_ctor_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/lang/String;)V");
				// Creation runs in two steps. StartCreateInstance allocates the Java object and
				// SetHandle binds it to this wrapper; FinishCreateInstance then runs the Java
				// constructor.
				SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_lang_String_, __args);
			} finally {
				// The string's local reference is freed whether or not construction throws.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static IntPtr id_build;
		[Register ("build", "()Lcom/elnonix/push/notifications/NotificationActionButton;", "")]
		public unsafe global::ElnoNix.Push.Notifications.NotificationActionButton Build ()
		{
			if (id_build == IntPtr.Zero)
				id_build = JNIEnv.GetMethodID (class_ref, "build", "()Lcom/elnonix/push/notifications/NotificationActionButton;");
			// There is no nonvirtual branch because Builder is sealed. The returned button's local
			// reference passes to its wrapper.
			return global::Java.Lang.Object.GetObject<global::ElnoNix.Push.Notifications.NotificationActionButton> (JNIEnv.CallObjectMethod (Handle, id_build), JniHandleOwnership.TransferLocalRef);
		}
	}
}
}
