/*
 * Lets .NET code work with a Java banner view and its action-click and dismiss-click listener
 * interfaces through JNI. Each Invoker wraps a Java object handle. Its constructor checks the
 * handle against the Java type, then keeps a global reference to the object's class for method
 * lookups, and Dispose releases that reference. The static n_ methods are native entry points:
 * each resolves the managed peer from the native this pointer, converts the arguments and forwards
 * the call, and a Get…Handler method lazily builds and caches the delegate that wraps it. Each
 * Implementor works the other way, as a Java object whose callback raises a managed EventHandler
 * with a stored sender.
 */
using System;
using Android.Runtime;
using ElnoNix.Push.Notifications;

namespace ElnoNix.Push.InApp.View {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.elnonix.push.iam.view']/interface[@name='Banner.OnActionClickListener']"
	[Register ("com/elnonix/push/iam/view/Banner$OnActionClickListener", DoNotGenerateAcw=true)]
	internal partial class IBannerOnActionClickListenerInvoker : global::Java.Lang.Object, IBannerOnActionClickListener {

		/// <summary>
		/// Holds the Java interface class, looked up once when the static fields initialize and
		/// shared by every instance; only Validate reads it.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/elnonix/push/iam/view/Banner$OnActionClickListener");

		/// <summary>
		/// Global reference to the wrapped object's runtime class, which may be a concrete
		/// implementing class rather than the interface. The constructor sets it, ThresholdClass
		/// exposes it, and Dispose clears it.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Hides the base static with an interface-typed result, so callers receive the managed
		/// peer as the listener interface; transfer decides whether the peer takes over the JNI
		/// reference in handle.
		/// </summary>
		public static new IBannerOnActionClickListener GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return Java.Lang.Object.GetObject<IBannerOnActionClickListener> (handle, transfer);
		}

		/// <summary>
		/// Runs inside the base-constructor argument, so a handle of the wrong Java type throws
		/// InvalidCastException, naming the actual class, before any peer is built around it.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.elnonix.push.iam.view.Banner.OnActionClickListener"));
			return handle;
		}

		/// <summary>
		/// Deletes the class reference only while it is non-zero and then zeroes it, so a second
		/// Dispose does not delete the same global reference twice; the base call then releases the
		/// object handle itself.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (class_ref);
			class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Handle is set by the base constructor, so the class lookup must come after it.
		/// </summary>
		public IBannerOnActionClickListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference that is valid only in the current JNI
			// frame, so it is promoted to a global one and the local is freed at once to keep the
			// local reference table from filling.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Reports the class and managed type that the base Java.Lang.Object binding uses when it
		/// resolves and dispatches calls for this peer.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override Type ThresholdType {
			get { return typeof (IBannerOnActionClickListenerInvoker); }
		}

#pragma warning disable 0169
		static Delegate cb_onActionClick_Lcom_elnonix_push_notifications_NotificationActionButton_;
		/// <summary>
		/// On the first request, wraps n_OnActionClick with JNINativeWrapper.CreateDelegate and
		/// stores it; later requests return the same delegate object.
		/// </summary>
		static Delegate GetOnActionClick_Lcom_elnonix_push_notifications_NotificationActionButton_Handler ()
		{
			if (cb_onActionClick_Lcom_elnonix_push_notifications_NotificationActionButton_ == null)
				cb_onActionClick_Lcom_elnonix_push_notifications_NotificationActionButton_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnActionClick_Lcom_elnonix_push_notifications_NotificationActionButton_);
			return cb_onActionClick_Lcom_elnonix_push_notifications_NotificationActionButton_;
		}

		/// <summary>
		/// DoNotTransfer is used for both handles because the references belong to the calling JNI
		/// frame, so neither managed object may delete them.
		/// </summary>
		static void n_OnActionClick_Lcom_elnonix_push_notifications_NotificationActionButton_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			IBannerOnActionClickListener __this = Java.Lang.Object.GetObject<ElnoNix.Push.InApp.View.IBannerOnActionClickListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			ElnoNix.Push.Notifications.NotificationActionButton p0 = Java.Lang.Object.GetObject<ElnoNix.Push.Notifications.NotificationActionButton> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnActionClick (p0);
		}
#pragma warning restore 0169

		IntPtr id_onActionClick_Lcom_elnonix_push_notifications_NotificationActionButton_;

	}

	/// <summary>
	/// Carries the clicked button from an Implementor's OnActionClick to the subscribed handler; it
	/// is set only in the constructor and is read through P0.
	/// </summary>
	public class BannerOnActionClickEventArgs : EventArgs {
		public BannerOnActionClickEventArgs (ElnoNix.Push.Notifications.NotificationActionButton p0)
		{
			this.p0 = p0;
		}

		ElnoNix.Push.Notifications.NotificationActionButton p0;
		public ElnoNix.Push.Notifications.NotificationActionButton P0 {
			get { return p0; }
		}
	}

	/// <summary>
	/// Java companion object that turns action clicks into a managed event raised with the sender
	/// given at construction.
	/// </summary>
	[global::Android.Runtime.Register ("mono/com/elnonix/push/iam/view/Banner_OnActionClickListenerImplementor")]
	internal sealed class IBannerOnActionClickListenerImplementor : Java.Lang.Object, IBannerOnActionClickListener {
		object sender;

		/// <summary>
		/// StartCreateInstance creates the Java object with its no-argument "()V" constructor, and
		/// TransferLocalRef gives the returned local reference to this peer; FinishCreateInstance
		/// runs only after Handle exists.
		/// </summary>
		public IBannerOnActionClickListenerImplementor (object sender)
			: base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/elnonix/push/iam/view/Banner_OnActionClickListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef)
		{
			global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
			this.sender = sender;
		}

		/// <summary>
		/// Copies Handler to a local first so it cannot become null between the check and the call;
		/// with no handler attached, the click is dropped.
		/// </summary>
		public void OnActionClick (ElnoNix.Push.Notifications.NotificationActionButton p0)
		{
			var __h = Handler;
			if (__h != null)
				__h (sender, new BannerOnActionClickEventArgs (p0));
		}

		/// <summary>
		/// Returns true when no handler is attached, such as after every delegate has been removed
		/// with -=.
		/// </summary>
		internal static bool __IsEmpty (IBannerOnActionClickListenerImplementor value)
		{
			return value.Handler == null;
		}
		
		/// <summary>
		/// A public delegate field rather than an event, so callers combine and remove handlers on
		/// it directly; null means empty.
		/// </summary>
		public EventHandler<BannerOnActionClickEventArgs> Handler;
	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.elnonix.push.iam.view']/interface[@name='Banner.OnDismissClickListener']"
	[Register ("com/elnonix/push/iam/view/Banner$OnDismissClickListener", DoNotGenerateAcw=true)]
	internal class IBannerOnDismissClickListenerInvoker : global::Java.Lang.Object, IBannerOnDismissClickListener {

		/// <summary>
		/// Same role as the action listener's class reference, for the dismiss interface.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/elnonix/push/iam/view/Banner$OnDismissClickListener");

		IntPtr class_ref;

		public static new IBannerOnDismissClickListener GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return Java.Lang.Object.GetObject<IBannerOnDismissClickListener> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.elnonix.push.iam.view.Banner.OnDismissClickListener"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Guarded delete and reset, as in the action-listener invoker, so repeated Dispose
			// calls are harmless.
			if (class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (class_ref);
			class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Validates first, then pins the object's class globally and frees the temporary local
		/// reference.
		/// </summary>
		public IBannerOnDismissClickListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override Type ThresholdType {
			get { return typeof (IBannerOnDismissClickListenerInvoker); }
		}

#pragma warning disable 0169
		static Delegate cb_onDismissClick;
		/// <summary>
		/// Caches the wrapper for n_OnDismissClick, whose signature has no argument beyond the
		/// environment and this pointer.
		/// </summary>
		static Delegate GetOnDismissClickHandler ()
		{
			if (cb_onDismissClick == null)
				cb_onDismissClick = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnDismissClick);
			return cb_onDismissClick;
		}

		/// <summary>
		/// Forwards a Java dismiss click to the managed peer without taking ownership of
		/// native__this.
		/// </summary>
		static void n_OnDismissClick (IntPtr jnienv, IntPtr native__this)
		{
			IBannerOnDismissClickListener __this = Java.Lang.Object.GetObject<ElnoNix.Push.InApp.View.IBannerOnDismissClickListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnDismissClick ();
		}
#pragma warning restore 0169

		IntPtr id_onDismissClick;
		/// <summary>
		/// Calls from managed code into Java. On the first call, the method ID for onDismissClick
		/// with signature "()V" is looked up against class_ref and cached on this instance. Every
		/// call then invokes it as a void method on Handle.
		/// </summary>
		public void OnDismissClick ()
		{
			if (id_onDismissClick == IntPtr.Zero)
				id_onDismissClick = JNIEnv.GetMethodID (class_ref, "onDismissClick", "()V");
			JNIEnv.CallVoidMethod (Handle, id_onDismissClick);
		}

	}

	[global::Android.Runtime.Register ("mono/com/elnonix/push/iam/view/Banner_OnDismissClickListenerImplementor")]
	internal sealed class IBannerOnDismissClickListenerImplementor : Java.Lang.Object, IBannerOnDismissClickListener {
		object sender;

		public IBannerOnDismissClickListenerImplementor (object sender)
			: base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/elnonix/push/iam/view/Banner_OnDismissClickListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef)
		{
			global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
			this.sender = sender;
		}

		/// <summary>
		/// Takes a local copy before the null check, as in the action implementor; with no handler
		/// nothing happens.
		/// </summary>
		public void OnDismissClick ()
		{
			var __h = Handler;
			if (__h != null)
				__h (sender, new EventArgs ());
		}

		internal static bool __IsEmpty (IBannerOnDismissClickListenerImplementor value)
		{
			return value.Handler == null;
		}
		
		public EventHandler Handler;
	}

	/// <summary>
	/// Convenience overloads over the IBanner interface for plain .NET values.
	/// </summary>
	public static class IBannerExtensions {

		/// <summary>
		/// Wraps p0 in a Java.Lang.String so the ICharSequence overload of SetText is called; a
		/// null p0 passes null. The wrapper is disposed right after the call, which frees its JNI
		/// reference at once instead of at garbage collection.
		/// </summary>
		public static void SetText (this IBanner self, string p0)
		{
			global::Java.Lang.String jls_p0 = p0 == null ? null : new global::Java.Lang.String (p0);
			self.SetText (jls_p0);
			if (jls_p0 != null)
				jls_p0.Dispose ();
		}

	}

	[Register ("com/elnonix/push/iam/view/Banner", DoNotGenerateAcw=true)]
	internal partial class IBannerInvoker : global::Java.Lang.Object, IBanner {

		/// <summary>
		/// Class reference for the banner type, used by Validate to reject handles of other Java
		/// types.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/elnonix/push/iam/view/Banner");

		IntPtr class_ref;

		public static new IBanner GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return Java.Lang.Object.GetObject<IBanner> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.elnonix.push.iam.view.Banner"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			if (class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (class_ref);
			class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Same construction order as the listener invokers: validate the handle, let the base
		/// store it, then keep a global reference to its class.
		/// </summary>
		public IBannerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override Type ThresholdType {
			get { return typeof (IBannerInvoker); }
		}

#pragma warning disable 0169
		static Delegate cb_setNotificationActionButtonGroup_Lcom_elnonix_push_notifications_NotificationActionButtonGroup_;
		/// <summary>
		/// Each setter below follows the same lazy pattern: create the JNI wrapper delegate on
		/// first request and return the cached one afterwards.
		/// </summary>
		static Delegate GetSetNotificationActionButtonGroup_Lcom_elnonix_push_notifications_NotificationActionButtonGroup_Handler ()
		{
			if (cb_setNotificationActionButtonGroup_Lcom_elnonix_push_notifications_NotificationActionButtonGroup_ == null)
				cb_setNotificationActionButtonGroup_Lcom_elnonix_push_notifications_NotificationActionButtonGroup_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetNotificationActionButtonGroup_Lcom_elnonix_push_notifications_NotificationActionButtonGroup_);
			return cb_setNotificationActionButtonGroup_Lcom_elnonix_push_notifications_NotificationActionButtonGroup_;
		}

		/// <summary>
		/// Converts the incoming group handle to its managed peer without owning it, then hands it
		/// to the banner.
		/// </summary>
		static void n_SetNotificationActionButtonGroup_Lcom_elnonix_push_notifications_NotificationActionButtonGroup_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			IBanner __this = Java.Lang.Object.GetObject<ElnoNix.Push.InApp.View.IBanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			ElnoNix.Push.Notifications.NotificationActionButtonGroup p0 = Java.Lang.Object.GetObject<ElnoNix.Push.Notifications.NotificationActionButtonGroup> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetNotificationActionButtonGroup (p0);
		}

		static Delegate cb_setOnActionClickListener_Lcom_elnonix_push_iam_view_Banner_OnActionClickListener_;
		static Delegate GetSetOnActionClickListener_Lcom_elnonix_push_iam_view_Banner_OnActionClickListener_Handler ()
		{
			if (cb_setOnActionClickListener_Lcom_elnonix_push_iam_view_Banner_OnActionClickListener_ == null)
				cb_setOnActionClickListener_Lcom_elnonix_push_iam_view_Banner_OnActionClickListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetOnActionClickListener_Lcom_elnonix_push_iam_view_Banner_OnActionClickListener_);
			return cb_setOnActionClickListener_Lcom_elnonix_push_iam_view_Banner_OnActionClickListener_;
		}

		/// <summary>
		/// Resolves the listener argument through GetObject, so a Java listener with no managed
		/// peer arrives wrapped in IBannerOnActionClickListenerInvoker.
		/// </summary>
		static void n_SetOnActionClickListener_Lcom_elnonix_push_iam_view_Banner_OnActionClickListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			IBanner __this = Java.Lang.Object.GetObject<ElnoNix.Push.InApp.View.IBanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			ElnoNix.Push.InApp.View.IBannerOnActionClickListener p0 = Java.Lang.Object.GetObject<ElnoNix.Push.InApp.View.IBannerOnActionClickListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetOnActionClickListener (p0);
		}

		static Delegate cb_setOnDismissClickListener_Lcom_elnonix_push_iam_view_Banner_OnDismissClickListener_;
		static Delegate GetSetOnDismissClickListener_Lcom_elnonix_push_iam_view_Banner_OnDismissClickListener_Handler ()
		{
			if (cb_setOnDismissClickListener_Lcom_elnonix_push_iam_view_Banner_OnDismissClickListener_ == null)
				cb_setOnDismissClickListener_Lcom_elnonix_push_iam_view_Banner_OnDismissClickListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetOnDismissClickListener_Lcom_elnonix_push_iam_view_Banner_OnDismissClickListener_);
			return cb_setOnDismissClickListener_Lcom_elnonix_push_iam_view_Banner_OnDismissClickListener_;
		}

		/// <summary>
		/// Same conversion for the dismiss listener, which reaches the banner as an
		/// IBannerOnDismissClickListener peer.
		/// </summary>
		static void n_SetOnDismissClickListener_Lcom_elnonix_push_iam_view_Banner_OnDismissClickListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			IBanner __this = Java.Lang.Object.GetObject<ElnoNix.Push.InApp.View.IBanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			ElnoNix.Push.InApp.View.IBannerOnDismissClickListener p0 = Java.Lang.Object.GetObject<ElnoNix.Push.InApp.View.IBannerOnDismissClickListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetOnDismissClickListener (p0);
		}

		static Delegate cb_setPrimaryColor_I;
		static Delegate GetSetPrimaryColor_IHandler ()
		{
			if (cb_setPrimaryColor_I == null)
				cb_setPrimaryColor_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetPrimaryColor_I);
			return cb_setPrimaryColor_I;
		}

		/// <summary>
		/// The color arrives as a Java int, which maps directly to a C# int, so it is forwarded
		/// without conversion.
		/// </summary>
		static void n_SetPrimaryColor_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			IBanner __this = Java.Lang.Object.GetObject<ElnoNix.Push.InApp.View.IBanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetPrimaryColor (p0);
		}

		static Delegate cb_setSecondaryColor_I;
		static Delegate GetSetSecondaryColor_IHandler ()
		{
			if (cb_setSecondaryColor_I == null)
				cb_setSecondaryColor_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetSecondaryColor_I);
			return cb_setSecondaryColor_I;
		}

		/// <summary>
		/// Forwards the secondary color unchanged, in the same way as the primary color.
		/// </summary>
		static void n_SetSecondaryColor_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			IBanner __this = Java.Lang.Object.GetObject<ElnoNix.Push.InApp.View.IBanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetSecondaryColor (p0);
		}

		static Delegate cb_setText_Ljava_lang_CharSequence_;
		static Delegate GetSetText_Ljava_lang_CharSequence_Handler ()
		{
			if (cb_setText_Ljava_lang_CharSequence_ == null)
				cb_setText_Ljava_lang_CharSequence_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetText_Ljava_lang_CharSequence_);
			return cb_setText_Ljava_lang_CharSequence_;
		}

		/// <summary>
		/// Converts the text argument to an ICharSequence peer rather than a .NET string, so any
		/// Java CharSequence implementation can be passed through.
		/// </summary>
		static void n_SetText_Ljava_lang_CharSequence_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			IBanner __this = Java.Lang.Object.GetObject<ElnoNix.Push.InApp.View.IBanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Java.Lang.ICharSequence p0 = Java.Lang.Object.GetObject<Java.Lang.ICharSequence> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetText (p0);
		}
#pragma warning restore 0169

		IntPtr id_setNotificationActionButtonGroup_Lcom_elnonix_push_notifications_NotificationActionButtonGroup_;
		IntPtr id_setOnActionClickListener_Lcom_elnonix_push_iam_view_Banner_OnActionClickListener_;
		IntPtr id_setOnDismissClickListener_Lcom_elnonix_push_iam_view_Banner_OnDismissClickListener_;
		IntPtr id_setPrimaryColor_I;
		IntPtr id_setSecondaryColor_I;
		IntPtr id_setText_Ljava_lang_CharSequence_;
	}
}
