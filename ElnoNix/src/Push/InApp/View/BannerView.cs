/*
 * Exposes the Java banner view, a FrameLayout, to managed code with the same surface as the card
 * variant. Java calls to its setters enter through static n_ callbacks. The runtime gets these
 * through handler getters that create each delegate once and cache it. Each callback wraps the raw
 * handles and forwards to the managed Set method on the instance. A string overload of SetText and
 * two events, ActionClick and DismissClick, are layered over those setters. The events share one
 * listener implementor per kind, attached on first subscription and removed when no handlers are
 * left.
 */
using System;
using Android.Runtime;

namespace ElnoNix.Push.InApp.View {
	
	
	// Metadata.xml XPath class reference: path="/api/package[@name='com.elnonix.push.iam.view']/class[@name='BannerView']"
	[global::Android.Runtime.Register("com/elnonix/push/iam/view/BannerView", DoNotGenerateAcw=true)]
	public partial class BannerView : global::Android.Widget.FrameLayout, global::ElnoNix.Push.InApp.View.IBanner {
		static IntPtr id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_I;
		static IntPtr id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_;
		static IntPtr id_ctor_Landroid_content_Context_;
		static IntPtr id_setNotificationActionButtonGroup_Lcom_elnonix_push_notifications_NotificationActionButtonGroup_;
		static IntPtr id_setOnActionClickListener_Lcom_elnonix_push_iam_view_Banner_OnActionClickListener_;
		static IntPtr id_setOnDismissClickListener_Lcom_elnonix_push_iam_view_Banner_OnDismissClickListener_;
		static IntPtr id_setPrimaryColor_I;
		static IntPtr id_setSecondaryColor_I;
		static IntPtr id_setText_Ljava_lang_CharSequence_;
		internal static new System.IntPtr java_class_handle;
		/// <summary>
		/// FindClass stores the looked-up class handle in java_class_handle on first access and
		/// returns it afterwards. The new modifier keeps these from resolving to the base
		/// FrameLayout class.
		/// </summary>
		internal static new System.IntPtr class_ref {
			get {
				return global::Android.Runtime.JNIEnv.FindClass ("com/elnonix/push/iam/view/BannerView", ref java_class_handle);
			}
		}

		/// <summary>
		/// Both overrides report this binding's own Java class and managed type to the
		/// Java.Lang.Object base.
		/// </summary>
		protected override System.IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (BannerView); }
		}

		/// <summary>
		/// Called to wrap a Java BannerView that already exists; transfer tells the wrapper whether
		/// it now owns that JNI reference.
		/// </summary>
		protected BannerView (System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : 
				base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Cached delegate; the static field also keeps it from being collected while Java can
		/// still call through it.
		/// </summary>
		static Delegate cb_setNotificationActionButtonGroup_Lcom_elnonix_push_notifications_NotificationActionButtonGroup_;
#pragma warning disable 0169
		/// <summary>
		/// Builds the JNI-callable delegate for setNotificationActionButtonGroup on first request
		/// and returns the cached one after that.
		/// </summary>
		static Delegate GetSetNotificationActionButtonGroup_Lcom_elnonix_push_notifications_NotificationActionButtonGroup_Handler ()
		{
			if (cb_setNotificationActionButtonGroup_Lcom_elnonix_push_notifications_NotificationActionButtonGroup_ == null)
				cb_setNotificationActionButtonGroup_Lcom_elnonix_push_notifications_NotificationActionButtonGroup_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetNotificationActionButtonGroup_Lcom_elnonix_push_notifications_NotificationActionButtonGroup_);
			return cb_setNotificationActionButtonGroup_Lcom_elnonix_push_notifications_NotificationActionButtonGroup_;
		}

		/// <summary>
		/// DoNotTransfer is used for both handles because they belong to the JNI call frame, not to
		/// the new wrappers. The group wrapper is then passed to the managed setter.
		/// </summary>
		static void n_SetNotificationActionButtonGroup_Lcom_elnonix_push_notifications_NotificationActionButtonGroup_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::ElnoNix.Push.InApp.View.BannerView __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.InApp.View.BannerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::ElnoNix.Push.Notifications.NotificationActionButtonGroup p0 = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.Notifications.NotificationActionButtonGroup> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetNotificationActionButtonGroup (p0);
		}
#pragma warning restore 0169

		static Delegate cb_setOnActionClickListener_Lcom_elnonix_push_iam_view_Banner_OnActionClickListener_;
#pragma warning disable 0169
		/// <summary>
		/// Lazily creates and caches the delegate Java uses for setOnActionClickListener.
		/// </summary>
		static Delegate GetSetOnActionClickListener_Lcom_elnonix_push_iam_view_Banner_OnActionClickListener_Handler ()
		{
			if (cb_setOnActionClickListener_Lcom_elnonix_push_iam_view_Banner_OnActionClickListener_ == null)
				cb_setOnActionClickListener_Lcom_elnonix_push_iam_view_Banner_OnActionClickListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetOnActionClickListener_Lcom_elnonix_push_iam_view_Banner_OnActionClickListener_);
			return cb_setOnActionClickListener_Lcom_elnonix_push_iam_view_Banner_OnActionClickListener_;
		}

		/// <summary>
		/// The incoming listener is resolved as IBannerOnActionClickListener so the managed setter
		/// receives it through that interface.
		/// </summary>
		static void n_SetOnActionClickListener_Lcom_elnonix_push_iam_view_Banner_OnActionClickListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::ElnoNix.Push.InApp.View.BannerView __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.InApp.View.BannerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::ElnoNix.Push.InApp.View.IBannerOnActionClickListener p0 = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.InApp.View.IBannerOnActionClickListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetOnActionClickListener (p0);
		}
#pragma warning restore 0169

		static Delegate cb_setOnDismissClickListener_Lcom_elnonix_push_iam_view_Banner_OnDismissClickListener_;
#pragma warning disable 0169
		static Delegate GetSetOnDismissClickListener_Lcom_elnonix_push_iam_view_Banner_OnDismissClickListener_Handler ()
		{
			if (cb_setOnDismissClickListener_Lcom_elnonix_push_iam_view_Banner_OnDismissClickListener_ == null)
				cb_setOnDismissClickListener_Lcom_elnonix_push_iam_view_Banner_OnDismissClickListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetOnDismissClickListener_Lcom_elnonix_push_iam_view_Banner_OnDismissClickListener_);
			return cb_setOnDismissClickListener_Lcom_elnonix_push_iam_view_Banner_OnDismissClickListener_;
		}

		/// <summary>
		/// Same conversion for the dismiss listener: the instance and the argument are wrapped
		/// without taking ownership, then forwarded.
		/// </summary>
		static void n_SetOnDismissClickListener_Lcom_elnonix_push_iam_view_Banner_OnDismissClickListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::ElnoNix.Push.InApp.View.BannerView __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.InApp.View.BannerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::ElnoNix.Push.InApp.View.IBannerOnDismissClickListener p0 = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.InApp.View.IBannerOnDismissClickListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetOnDismissClickListener (p0);
		}
#pragma warning restore 0169

		static Delegate cb_setPrimaryColor_I;
#pragma warning disable 0169
		/// <summary>
		/// Primary color setter handler; its delegate signature carries the int color directly.
		/// </summary>
		static Delegate GetSetPrimaryColor_IHandler ()
		{
			if (cb_setPrimaryColor_I == null)
				cb_setPrimaryColor_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetPrimaryColor_I);
			return cb_setPrimaryColor_I;
		}

		/// <summary>
		/// No conversion is needed for the int, so p0 reaches SetPrimaryColor as received.
		/// </summary>
		static void n_SetPrimaryColor_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::ElnoNix.Push.InApp.View.BannerView __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.InApp.View.BannerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetPrimaryColor (p0);
		}
#pragma warning restore 0169

		static Delegate cb_setSecondaryColor_I;
#pragma warning disable 0169
		/// <summary>
		/// Secondary color handler, created once and reused like the others.
		/// </summary>
		static Delegate GetSetSecondaryColor_IHandler ()
		{
			if (cb_setSecondaryColor_I == null)
				cb_setSecondaryColor_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetSecondaryColor_I);
			return cb_setSecondaryColor_I;
		}

		static void n_SetSecondaryColor_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::ElnoNix.Push.InApp.View.BannerView __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.InApp.View.BannerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetSecondaryColor (p0);
		}
#pragma warning restore 0169

		static Delegate cb_setText_Ljava_lang_CharSequence_;
#pragma warning disable 0169
		/// <summary>
		/// Delegate for the CharSequence text setter, built on first use.
		/// </summary>
		static Delegate GetSetText_Ljava_lang_CharSequence_Handler ()
		{
			if (cb_setText_Ljava_lang_CharSequence_ == null)
				cb_setText_Ljava_lang_CharSequence_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetText_Ljava_lang_CharSequence_);
			return cb_setText_Ljava_lang_CharSequence_;
		}

		/// <summary>
		/// Wraps the CharSequence handle as ICharSequence and calls the managed SetText overload
		/// with it.
		/// </summary>
		static void n_SetText_Ljava_lang_CharSequence_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::ElnoNix.Push.InApp.View.BannerView __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.InApp.View.BannerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.ICharSequence p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.ICharSequence> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetText (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Accepts a managed string by wrapping it in a new Java String, a CharSequence, or passing
		/// null through unchanged. The wrapper is disposed only after SetText returns, which frees
		/// its Java reference at once; disposing earlier would pass a released object.
		/// </summary>
		public void SetText (string p0)
		{
			global::Java.Lang.String jp0 = p0 == null ? null : new global::Java.Lang.String (p0);
			SetText (jp0);
			if (jp0 != null)
				jp0.Dispose ();
		}

		/// <summary>
		/// Weak reference to the action listener implementor, so this view's field does not by
		/// itself keep the implementor alive.
		/// </summary>
		WeakReference weak_implementor_SetOnActionClickListener;
		// Metadata.xml XPath interface reference: path="/api/package[@name='com.elnonix.push.iam.view']/class[@name='BannerView']/method[@name='setOnActionClickListener' and count(parameter)=1 and parameter[1][@type='com.elnonix.push.iam.view.Banner.OnActionClickListener']]"
		public event global::System.EventHandler<global::ElnoNix.Push.InApp.View.BannerOnActionClickEventArgs> ActionClick {
			// If no live implementor is held, one is created through
			// __CreateIBannerOnActionClickListenerImplementor and registered with
			// SetOnActionClickListener. The handler is then appended, so any number of subscribers
			// use one Java listener.
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::ElnoNix.Push.InApp.View.IBannerOnActionClickListener, global::ElnoNix.Push.InApp.View.IBannerOnActionClickListenerImplementor>(
						ref weak_implementor_SetOnActionClickListener,
						__CreateIBannerOnActionClickListenerImplementor,
						SetOnActionClickListener,
						__h => __h.Handler += value);
			}
			// After the handler is removed, an implementor that __IsEmpty reports as empty is
			// detached by calling SetOnActionClickListener(null).
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::ElnoNix.Push.InApp.View.IBannerOnActionClickListener, global::ElnoNix.Push.InApp.View.IBannerOnActionClickListenerImplementor>(
						ref weak_implementor_SetOnActionClickListener,
						global::ElnoNix.Push.InApp.View.IBannerOnActionClickListenerImplementor.__IsEmpty,
						__v => SetOnActionClickListener (null),
						__h => __h.Handler -= value);
			}
		}

		/// <summary>
		/// Gives EventHelper a new action implementor bound to this view.
		/// </summary>
		IBannerOnActionClickListenerImplementor __CreateIBannerOnActionClickListenerImplementor ()
		{
			return new IBannerOnActionClickListenerImplementor (this);
		}

		/// <summary>
		/// Weak slot for the dismiss implementor, used like the action slot.
		/// </summary>
		WeakReference weak_implementor_SetOnDismissClickListener;
		// Metadata.xml XPath interface reference: path="/api/package[@name='com.elnonix.push.iam.view']/class[@name='BannerView']/method[@name='setOnDismissClickListener' and count(parameter)=1 and parameter[1][@type='com.elnonix.push.iam.view.Banner.OnDismissClickListener']]"
		public event global::System.EventHandler DismissClick {
			// The first subscriber causes a dismiss implementor to be created and registered;
			// later ones are added to it.
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::ElnoNix.Push.InApp.View.IBannerOnDismissClickListener, global::ElnoNix.Push.InApp.View.IBannerOnDismissClickListenerImplementor>(
						ref weak_implementor_SetOnDismissClickListener,
						__CreateIBannerOnDismissClickListenerImplementor,
						SetOnDismissClickListener,
						__h => __h.Handler += value);
			}
			// When no dismiss handlers remain, SetOnDismissClickListener(null) clears the Java
			// listener.
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::ElnoNix.Push.InApp.View.IBannerOnDismissClickListener, global::ElnoNix.Push.InApp.View.IBannerOnDismissClickListenerImplementor>(
						ref weak_implementor_SetOnDismissClickListener,
						global::ElnoNix.Push.InApp.View.IBannerOnDismissClickListenerImplementor.__IsEmpty,
						__v => SetOnDismissClickListener (null),
						__h => __h.Handler -= value);
			}
		}

		/// <summary>
		/// Creates the dismiss implementor, bound to this view, that EventHelper registers.
		/// </summary>
		IBannerOnDismissClickListenerImplementor __CreateIBannerOnDismissClickListenerImplementor ()
		{
			return new IBannerOnDismissClickListenerImplementor (this);
		}
	}
}
