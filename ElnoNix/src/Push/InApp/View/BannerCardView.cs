/*
 * Lets managed code drive the Java banner card view and lets Java calls reach its managed methods.
 * Each Java setter has a pair of members: a handler getter that builds and caches a JNI-callable
 * delegate, and a static n_ callback. The callback turns raw JNI handles into managed wrappers and
 * forwards to the matching managed Set method. SetText(string) wraps a managed string in a
 * temporary Java string for the CharSequence overload. The ActionClick and DismissClick events sit
 * on the listener setters: one listener object is installed per event on first subscription and
 * detached when the last handler is removed.
 */
using System;
using Android.Runtime;

namespace ElnoNix.Push.InApp.View {
	
	
	// Metadata.xml XPath class reference: path="/api/package[@name='com.elnonix.push.iam.view']/class[@name='BannerCardView']"
	[global::Android.Runtime.Register("com/elnonix/push/iam/view/BannerCardView", DoNotGenerateAcw=true)]
	public partial class BannerCardView : global::Android.Support.V7.Widget.CardView, global::ElnoNix.Push.InApp.View.IBanner {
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
		/// Reading class_ref calls FindClass, which looks up the Java class on first use and stores
		/// the handle in java_class_handle. The new modifier hides the base members of the same
		/// names, so this type resolves its own Java class.
		/// </summary>
		internal static new System.IntPtr class_ref {
			get {
				return global::Android.Runtime.JNIEnv.FindClass ("com/elnonix/push/iam/view/BannerCardView", ref java_class_handle);
			}
		}

		/// <summary>
		/// Tells the Java.Lang.Object base which Java class and managed type this binding stands
		/// for; the class is the one class_ref resolves.
		/// </summary>
		protected override System.IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (BannerCardView); }
		}

		/// <summary>
		/// Used when an existing Java BannerCardView is wrapped; transfer decides whether the
		/// wrapper owns the passed reference and must release it.
		/// </summary>
		protected BannerCardView (System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : 
				base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Holds the delegate once it has been created; being static, it also keeps the delegate
		/// reachable while Java may still call it.
		/// </summary>
		static Delegate cb_setNotificationActionButtonGroup_Lcom_elnonix_push_notifications_NotificationActionButtonGroup_;
#pragma warning disable 0169
		/// <summary>
		/// Returns the delegate Java invokes for setNotificationActionButtonGroup, creating it
		/// through JNINativeWrapper.CreateDelegate only while the cache is still null.
		/// </summary>
		static Delegate GetSetNotificationActionButtonGroup_Lcom_elnonix_push_notifications_NotificationActionButtonGroup_Handler ()
		{
			if (cb_setNotificationActionButtonGroup_Lcom_elnonix_push_notifications_NotificationActionButtonGroup_ == null)
				cb_setNotificationActionButtonGroup_Lcom_elnonix_push_notifications_NotificationActionButtonGroup_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetNotificationActionButtonGroup_Lcom_elnonix_push_notifications_NotificationActionButtonGroup_);
			return cb_setNotificationActionButtonGroup_Lcom_elnonix_push_notifications_NotificationActionButtonGroup_;
		}

		/// <summary>
		/// Both handles are wrapped with DoNotTransfer because the JNI caller still owns those
		/// references; the call is then forwarded to the managed SetNotificationActionButtonGroup
		/// on that instance.
		/// </summary>
		static void n_SetNotificationActionButtonGroup_Lcom_elnonix_push_notifications_NotificationActionButtonGroup_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::ElnoNix.Push.InApp.View.BannerCardView __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.InApp.View.BannerCardView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::ElnoNix.Push.Notifications.NotificationActionButtonGroup p0 = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.Notifications.NotificationActionButtonGroup> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetNotificationActionButtonGroup (p0);
		}
#pragma warning restore 0169

		static Delegate cb_setOnActionClickListener_Lcom_elnonix_push_iam_view_Banner_OnActionClickListener_;
#pragma warning disable 0169
		/// <summary>
		/// Same lazy pattern for the action click listener setter: the delegate is built once and
		/// then reused.
		/// </summary>
		static Delegate GetSetOnActionClickListener_Lcom_elnonix_push_iam_view_Banner_OnActionClickListener_Handler ()
		{
			if (cb_setOnActionClickListener_Lcom_elnonix_push_iam_view_Banner_OnActionClickListener_ == null)
				cb_setOnActionClickListener_Lcom_elnonix_push_iam_view_Banner_OnActionClickListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetOnActionClickListener_Lcom_elnonix_push_iam_view_Banner_OnActionClickListener_);
			return cb_setOnActionClickListener_Lcom_elnonix_push_iam_view_Banner_OnActionClickListener_;
		}

		/// <summary>
		/// The listener handle is resolved as IBannerOnActionClickListener, so the object Java
		/// passed reaches the managed setter typed as that interface.
		/// </summary>
		static void n_SetOnActionClickListener_Lcom_elnonix_push_iam_view_Banner_OnActionClickListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::ElnoNix.Push.InApp.View.BannerCardView __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.InApp.View.BannerCardView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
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
		/// Mirrors the action listener callback, resolving the argument as a dismiss listener
		/// before forwarding it.
		/// </summary>
		static void n_SetOnDismissClickListener_Lcom_elnonix_push_iam_view_Banner_OnDismissClickListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::ElnoNix.Push.InApp.View.BannerCardView __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.InApp.View.BannerCardView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::ElnoNix.Push.InApp.View.IBannerOnDismissClickListener p0 = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.InApp.View.IBannerOnDismissClickListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetOnDismissClickListener (p0);
		}
#pragma warning restore 0169

		static Delegate cb_setPrimaryColor_I;
#pragma warning disable 0169
		/// <summary>
		/// The color arrives as a primitive int, so the delegate type takes it directly with no
		/// wrapping.
		/// </summary>
		static Delegate GetSetPrimaryColor_IHandler ()
		{
			if (cb_setPrimaryColor_I == null)
				cb_setPrimaryColor_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetPrimaryColor_I);
			return cb_setPrimaryColor_I;
		}

		/// <summary>
		/// Only the instance handle needs converting; p0 goes to SetPrimaryColor unchanged.
		/// </summary>
		static void n_SetPrimaryColor_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::ElnoNix.Push.InApp.View.BannerCardView __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.InApp.View.BannerCardView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetPrimaryColor (p0);
		}
#pragma warning restore 0169

		static Delegate cb_setSecondaryColor_I;
#pragma warning disable 0169
		static Delegate GetSetSecondaryColor_IHandler ()
		{
			if (cb_setSecondaryColor_I == null)
				cb_setSecondaryColor_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetSecondaryColor_I);
			return cb_setSecondaryColor_I;
		}

		static void n_SetSecondaryColor_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::ElnoNix.Push.InApp.View.BannerCardView __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.InApp.View.BannerCardView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetSecondaryColor (p0);
		}
#pragma warning restore 0169

		static Delegate cb_setText_Ljava_lang_CharSequence_;
#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for the CharSequence text setter.
		/// </summary>
		static Delegate GetSetText_Ljava_lang_CharSequence_Handler ()
		{
			if (cb_setText_Ljava_lang_CharSequence_ == null)
				cb_setText_Ljava_lang_CharSequence_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetText_Ljava_lang_CharSequence_);
			return cb_setText_Ljava_lang_CharSequence_;
		}

		/// <summary>
		/// The CharSequence handle is wrapped as ICharSequence before the managed SetText overload
		/// runs.
		/// </summary>
		static void n_SetText_Ljava_lang_CharSequence_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::ElnoNix.Push.InApp.View.BannerCardView __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.InApp.View.BannerCardView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.ICharSequence p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.ICharSequence> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetText (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// A non-null string is copied into a new Java String, which implements CharSequence; null
		/// is passed on as null. The temporary is disposed right after the call so its Java
		/// reference is freed at once rather than at garbage collection. Disposing it before the
		/// call would hand SetText a released object.
		/// </summary>
		public void SetText (string p0)
		{
			global::Java.Lang.String jp0 = p0 == null ? null : new global::Java.Lang.String (p0);
			SetText (jp0);
			if (jp0 != null)
				jp0.Dispose ();
		}

		/// <summary>
		/// Holds the shared action listener implementor weakly, so this field alone does not keep
		/// it alive.
		/// </summary>
		WeakReference weak_implementor_SetOnActionClickListener;
		// Metadata.xml XPath interface reference: path="/api/package[@name='com.elnonix.push.iam.view']/class[@name='BannerCardView']/method[@name='setOnActionClickListener' and count(parameter)=1 and parameter[1][@type='com.elnonix.push.iam.view.Banner.OnActionClickListener']]"
		public event global::System.EventHandler<global::ElnoNix.Push.InApp.View.BannerOnActionClickEventArgs> ActionClick {
			// EventHelper reuses the live implementor from the weak reference, or else creates one
			// with __CreateIBannerOnActionClickListenerImplementor and registers it through
			// SetOnActionClickListener. It then appends the handler, so several subscribers share
			// one Java listener.
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::ElnoNix.Push.InApp.View.IBannerOnActionClickListener, global::ElnoNix.Push.InApp.View.IBannerOnActionClickListenerImplementor>(
						ref weak_implementor_SetOnActionClickListener,
						__CreateIBannerOnActionClickListenerImplementor,
						SetOnActionClickListener,
						__h => __h.Handler += value);
			}
			// The handler is taken off the implementor; once __IsEmpty reports that none remain,
			// SetOnActionClickListener(null) detaches the listener from the view.
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::ElnoNix.Push.InApp.View.IBannerOnActionClickListener, global::ElnoNix.Push.InApp.View.IBannerOnActionClickListenerImplementor>(
						ref weak_implementor_SetOnActionClickListener,
						global::ElnoNix.Push.InApp.View.IBannerOnActionClickListenerImplementor.__IsEmpty,
						__v => SetOnActionClickListener (null),
						__h => __h.Handler -= value);
			}
		}

		/// <summary>
		/// Factory given to EventHelper; the new implementor is bound to this view.
		/// </summary>
		IBannerOnActionClickListenerImplementor __CreateIBannerOnActionClickListenerImplementor ()
		{
			return new IBannerOnActionClickListenerImplementor (this);
		}

		/// <summary>
		/// Weak slot for the dismiss listener implementor, handled the same way as the action one.
		/// </summary>
		WeakReference weak_implementor_SetOnDismissClickListener;
		// Metadata.xml XPath interface reference: path="/api/package[@name='com.elnonix.push.iam.view']/class[@name='BannerCardView']/method[@name='setOnDismissClickListener' and count(parameter)=1 and parameter[1][@type='com.elnonix.push.iam.view.Banner.OnDismissClickListener']]"
		public event global::System.EventHandler DismissClick {
			// A dismiss implementor is created and registered only when none is live; later
			// handlers join the existing one.
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::ElnoNix.Push.InApp.View.IBannerOnDismissClickListener, global::ElnoNix.Push.InApp.View.IBannerOnDismissClickListenerImplementor>(
						ref weak_implementor_SetOnDismissClickListener,
						__CreateIBannerOnDismissClickListenerImplementor,
						SetOnDismissClickListener,
						__h => __h.Handler += value);
			}
			// Removing the last handler clears the Java listener by passing null to
			// SetOnDismissClickListener.
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::ElnoNix.Push.InApp.View.IBannerOnDismissClickListener, global::ElnoNix.Push.InApp.View.IBannerOnDismissClickListenerImplementor>(
						ref weak_implementor_SetOnDismissClickListener,
						global::ElnoNix.Push.InApp.View.IBannerOnDismissClickListenerImplementor.__IsEmpty,
						__v => SetOnDismissClickListener (null),
						__h => __h.Handler -= value);
			}
		}

		/// <summary>
		/// Builds a dismiss implementor bound to this view for EventHelper to register.
		/// </summary>
		IBannerOnDismissClickListenerImplementor __CreateIBannerOnDismissClickListenerImplementor ()
		{
			return new IBannerOnDismissClickListenerImplementor (this);
		}
	}
}
