/*
 * Exposes the Java analytics class to managed code, so that each property or method looks up a JNI
 * method ID once, converts its arguments to JNI values and calls into Java. Calls also run the
 * other way: when a managed subclass overrides a member, Java reaches the override through the
 * static n_ callbacks, whose delegates the matching Get…Handler methods build on first request.
 * All members share the cached class reference and the static ID and delegate fields. Each
 * instance member compares GetType() with ThresholdType to choose between a virtual call and a
 * nonvirtual call into the Java implementation. String arguments become Java local references that
 * are released in a finally block.
 */
using System;
using Android.Runtime;
namespace ElnoNix.Analytics {
	/// <summary>
	/// The registered name ties this managed type to the Java class, so wrappers for that class map
	/// to it. DoNotGenerateAcw stops a Java callable wrapper from being produced for this type,
	/// because the Java class itself is the implementation.
	/// </summary>
	[global::Android.Runtime.RegisterAttribute("com/elnonix/analytics/Analytics", DoNotGenerateAcw = true)]
	public class Analytics : AirshipComponent {
		/// <summary>
 ///  Intent action indicating analytics when an app is foregounded.
 /// </summary>
		[global::Android.Runtime.RegisterAttribute("ACTION_APP_FOREGROUND")]
		public const string ActionAppForeground = (string) "com.elnonix.analytics.APP_FOREGROUND";
		/// <summary>
 ///  Intent action indicating analytics when an app is backgrounded.
 /// </summary>
		[global::Android.Runtime.RegisterAttribute("ACTION_APP_BACKGROUND")]
		public const string ActionAppBackground = (string) "com.elnonix.analytics.APP_BACKGROUND";

		/// <summary>
		/// Holds the JNI class reference that FindClass stores on the first read of class_ref. It
		/// stays zero until then, and later reads reuse it instead of searching again.
		/// </summary>
		internal static IntPtr java_class_handle;
		static IntPtr id_ctor_Landroid_content_Context_Lcom_elnonix_PreferenceDataStore_Lcom_elnonix_AirshipConfigOptions_;
		/// <summary>
		/// Each cb_ field caches the delegate that its Get…Handler method returns. The static field
		/// keeps the delegate reachable for as long as Java may call through it, and repeated
		/// requests reuse the same instance.
		/// </summary>
		static Delegate cb_getAssociatedIdentifiers;
		/// <summary>
		/// Each id_ field caches a JNI method ID, with IntPtr.Zero meaning not yet looked up. The
		/// first call to the matching member fills it in, and later calls on the virtual path reuse
		/// it.
		/// </summary>
		static IntPtr id_getAssociatedIdentifiers;
		static Delegate cb_isAutoTrackAdvertisingIdEnabled;
		static Delegate cb_setAutoTrackAdvertisingIdEnabled_Z;
		static IntPtr id_isAutoTrackAdvertisingIdEnabled;
		static IntPtr id_setAutoTrackAdvertisingIdEnabled_Z;
		static Delegate cb_getConversionMetadata;
		static Delegate cb_setConversionMetadata_Ljava_lang_String_;
		static IntPtr id_getConversionMetadata;
		static IntPtr id_setConversionMetadata_Ljava_lang_String_;
		static Delegate cb_getConversionSendId;
		static Delegate cb_setConversionSendId_Ljava_lang_String_;
		static IntPtr id_getConversionSendId;
		static IntPtr id_setConversionSendId_Ljava_lang_String_;
		static Delegate cb_isEnabled;
		static Delegate cb_setEnabled_Z;
		static IntPtr id_isEnabled;
		static IntPtr id_setEnabled_Z;
		static Delegate cb_isAppInForeground;
		static IntPtr id_isAppInForeground;
		static IntPtr id_activityStarted_Landroid_app_Activity_;
		static IntPtr id_activityStopped_Landroid_app_Activity_;
		static Delegate cb_addEvent_Lcom_elnonix_analytics_Event_;
		static IntPtr id_addEvent_Lcom_elnonix_analytics_Event_;
		static Delegate cb_associateIdentifiers_Lcom_elnonix_analytics_AssociatedIdentifiers_;
		static IntPtr id_associateIdentifiers_Lcom_elnonix_analytics_AssociatedIdentifiers_;
		static Delegate cb_editAssociatedIdentifiers;
		static IntPtr id_editAssociatedIdentifiers;
		static Delegate cb_recordLocation_Landroid_location_Location_;
		static IntPtr id_recordLocation_Landroid_location_Location_;
		static Delegate cb_recordLocation_Landroid_location_Location_Lcom_elnonix_location_LocationRequestOptions_I;
		static IntPtr id_recordLocation_Landroid_location_Location_Lcom_elnonix_location_LocationRequestOptions_I;
		static IntPtr id_registerLifeCycleCallbacks_Landroid_app_Application_;
		static Delegate cb_trackScreen_Ljava_lang_String_;
		static IntPtr id_trackScreen_Ljava_lang_String_;
		static IntPtr id_unregisterLifeCycleCallbacks;

		/// <summary>
		/// Wraps a Java object that already exists rather than creating one. The transfer value
		/// tells the base class whether it takes over the given JNI reference or only borrows it.
		/// </summary>
		protected Analytics (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Resolves the Java class by its slash-separated JNI name and caches the handle in
		/// java_class_handle, so only the first read does a lookup. Every method ID in this class
		/// is resolved against this reference.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/elnonix/analytics/Analytics", ref java_class_handle);
			}
		}

		/// <summary>
		/// Names the Java class whose implementation the nonvirtual calls target when the runtime
		/// type is a managed subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get {
				return class_ref;
			}
		}

		/// <summary>
		/// Each member compares this with GetType(). For an exact Analytics wrapper the two match
		/// and the call dispatches virtually in Java. For a subclass they differ and the nonvirtual
		/// path is taken.
		/// </summary>
		protected override Type ThresholdType {
			get {
				return typeof (Analytics);
			}
		}

		/// <summary>
		/// Returns the delegate that the runtime binds to the Java getAssociatedIdentifiers method
		/// when a managed subclass overrides the property. It is built once and cached in
		/// cb_getAssociatedIdentifiers.
		/// </summary>
		static Delegate GetGetAssociatedIdentifiersHandler ()
		{
			if (cb_getAssociatedIdentifiers == null)
				cb_getAssociatedIdentifiers = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetAssociatedIdentifiers);
			return cb_getAssociatedIdentifiers;
		}

		/// <summary>
		/// Entry point from Java into a managed override. DoNotTransfer leaves ownership of
		/// native__this with the Java caller. ToLocalJniHandle hands back a fresh local reference
		/// for Java to consume, because returning the wrapper's own handle would let Java drop a
		/// reference the wrapper still owns.
		/// </summary>
		static IntPtr n_GetAssociatedIdentifiers (IntPtr jnienv, IntPtr native__this)
		{
			Analytics __this = global::Java.Lang.Object.GetObject<Analytics> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.AssociatedIdentifiers);
		}

		/// <summary>
		/// Reads the associated identifiers from the Java object. Java owns the returned object,
		/// and this wrapper adopts the local reference that the call yields.
		/// </summary>
		public virtual unsafe global::ElnoNix.Analytics.AssociatedIdentifiers AssociatedIdentifiers {
			[global::Android.Runtime.RegisterAttribute("getAssociatedIdentifiers", "()Lcom/elnonix/analytics/AssociatedIdentifiers;", "GetGetAssociatedIdentifiersHandler")]
			get {
				const string __id = "getAssociatedIdentifiers.()Lcom/elnonix/analytics/AssociatedIdentifiers;";
				// Looked up lazily against class_ref. The descriptor
				// "()Lcom/elnonix/analytics/AssociatedIdentifiers;" means no parameters and an
				// object return of that class.
				if (id_getAssociatedIdentifiers == IntPtr.Zero)
					id_getAssociatedIdentifiers = JNIEnv.GetMethodID (class_ref, "getAssociatedIdentifiers", "()Lcom/elnonix/analytics/AssociatedIdentifiers;");
				try {
					// An exact type match means no managed override exists, so an ordinary virtual
					// JNI call reaches whatever implementation the Java object has.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.AssociatedIdentifiers> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getAssociatedIdentifiers), JniHandleOwnership.TransferLocalRef);
					// A managed subclass is on this path. Calling the Java implementation
					// nonvirtually keeps a subclass override that calls base from being dispatched
					// back into itself through Java. The method ID here is looked up on every call
					// and is not cached.
					return global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.AssociatedIdentifiers> (JNIEnv.CallNonvirtualObjectMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getAssociatedIdentifiers", "()Lcom/elnonix/analytics/AssociatedIdentifiers;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate GetIsAutoTrackAdvertisingIdEnabledHandler ()
		{
			if (cb_isAutoTrackAdvertisingIdEnabled == null)
				cb_isAutoTrackAdvertisingIdEnabled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsAutoTrackAdvertisingIdEnabled);
			return cb_isAutoTrackAdvertisingIdEnabled;
		}

		/// <summary>
		/// Called from Java when a managed subclass overrides AutoTrackAdvertisingIdEnabled. It
		/// finds the managed peer and reads the property, so the override runs.
		/// </summary>
		static bool n_IsAutoTrackAdvertisingIdEnabled (IntPtr jnienv, IntPtr native__this)
		{
			Analytics __this = global::Java.Lang.Object.GetObject<Analytics> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.AutoTrackAdvertisingIdEnabled;
		}

		static Delegate GetSetAutoTrackAdvertisingIdEnabled_ZHandler ()
		{
			if (cb_setAutoTrackAdvertisingIdEnabled_Z == null)
				cb_setAutoTrackAdvertisingIdEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetAutoTrackAdvertisingIdEnabled_Z);
			return cb_setAutoTrackAdvertisingIdEnabled_Z;
		}

		/// <summary>
		/// The Java boolean arrives already converted to bool in p0 and is assigned through the
		/// managed setter, so an overriding setter receives it.
		/// </summary>
		static void n_SetAutoTrackAdvertisingIdEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			Analytics __this = global::Java.Lang.Object.GetObject<Analytics> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.AutoTrackAdvertisingIdEnabled = p0;
		}

		/// <summary>
		/// The getter and setter are bound to the Java pair isAutoTrackAdvertisingIdEnabled and
		/// setAutoTrackAdvertisingIdEnabled. In their descriptors "()Z" means no arguments
		/// returning boolean, and "(Z)V" means one boolean argument returning void.
		/// </summary>
		public virtual unsafe bool AutoTrackAdvertisingIdEnabled {
			[global::Android.Runtime.RegisterAttribute("isAutoTrackAdvertisingIdEnabled", "()Z", "GetIsAutoTrackAdvertisingIdEnabledHandler")]
			get {
				const string __id = "isAutoTrackAdvertisingIdEnabled.()Z";
				if (id_isAutoTrackAdvertisingIdEnabled == IntPtr.Zero)
					id_isAutoTrackAdvertisingIdEnabled = JNIEnv.GetMethodID (class_ref, "isAutoTrackAdvertisingIdEnabled", "()Z");
				try {
					if (GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_isAutoTrackAdvertisingIdEnabled);
					return JNIEnv.CallNonvirtualBooleanMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isAutoTrackAdvertisingIdEnabled", "()Z"));
				} finally {
				}
			}
			[global::Android.Runtime.RegisterAttribute("setAutoTrackAdvertisingIdEnabled", "(Z)V", "GetSetAutoTrackAdvertisingIdEnabled_ZHandler")]
			set {
				const string __id = "setAutoTrackAdvertisingIdEnabled.(Z)V";
				if (id_setAutoTrackAdvertisingIdEnabled_Z == IntPtr.Zero)
					id_setAutoTrackAdvertisingIdEnabled_Z = JNIEnv.GetMethodID (class_ref, "setAutoTrackAdvertisingIdEnabled", "(Z)V");
				try {
					// The single argument is placed in a stack-allocated JValue array, sized to
					// the number of Java parameters, so the call makes no heap allocation.
					var __args = stackalloc JValue [1];
					__args [0] = new JValue (value);
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setAutoTrackAdvertisingIdEnabled_Z, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setAutoTrackAdvertisingIdEnabled", "(Z)V"), __args);
				} finally {
				}
			}
		}

		static Delegate GetGetConversionMetadataHandler ()
		{
			if (cb_getConversionMetadata == null)
				cb_getConversionMetadata = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetConversionMetadata);
			return cb_getConversionMetadata;
		}

		static IntPtr n_GetConversionMetadata (IntPtr jnienv, IntPtr native__this)
		{
			Analytics __this = global::Java.Lang.Object.GetObject<Analytics> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed string is copied into a new Java string, and the resulting local
			// reference is returned for Java to own.
			return JNIEnv.NewString (__this.ConversionMetadata);
		}

		static Delegate GetSetConversionMetadata_Ljava_lang_String_Handler ()
		{
			if (cb_setConversionMetadata_Ljava_lang_String_ == null)
				cb_setConversionMetadata_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetConversionMetadata_Ljava_lang_String_);
			return cb_setConversionMetadata_Ljava_lang_String_;
		}

		static void n_SetConversionMetadata_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Analytics __this = global::Java.Lang.Object.GetObject<Analytics> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// DoNotTransfer only copies the Java string's characters into a managed string. The
			// reference stays with the Java caller, which releases it.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.ConversionMetadata = p0;
		}

		/// <summary>
		/// A string property backed by getConversionMetadata and setConversionMetadata. Each read
		/// copies a Java string into managed memory, and each write copies the managed value into a
		/// new Java string.
		/// </summary>
		public virtual unsafe string ConversionMetadata {
			[global::Android.Runtime.RegisterAttribute("getConversionMetadata", "()Ljava/lang/String;", "GetGetConversionMetadataHandler")]
			get {
				const string __id = "getConversionMetadata.()Ljava/lang/String;";
				if (id_getConversionMetadata == IntPtr.Zero)
					id_getConversionMetadata = JNIEnv.GetMethodID (class_ref, "getConversionMetadata", "()Ljava/lang/String;");
				try {
					if (GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getConversionMetadata), JniHandleOwnership.TransferLocalRef);
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getConversionMetadata", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[global::Android.Runtime.RegisterAttribute("setConversionMetadata", "(Ljava/lang/String;)V", "GetSetConversionMetadata_Ljava_lang_String_Handler")]
			set {
				const string __id = "setConversionMetadata.(Ljava/lang/String;)V";
				if (id_setConversionMetadata_Ljava_lang_String_ == IntPtr.Zero)
					id_setConversionMetadata_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setConversionMetadata", "(Ljava/lang/String;)V");
				// The Java string is created before the try block, so the finally block always has
				// a reference to release.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					var __args = stackalloc JValue [1];
					__args [0] = new JValue (native_value);
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setConversionMetadata_Ljava_lang_String_, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setConversionMetadata", "(Ljava/lang/String;)V"), __args);
				} finally {
					// Frees the temporary Java string whether the call succeeds or throws. Without
					// this, repeated writes on one thread would keep piling up local references.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static Delegate GetGetConversionSendIdHandler ()
		{
			if (cb_getConversionSendId == null)
				cb_getConversionSendId = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetConversionSendId);
			return cb_getConversionSendId;
		}

		/// <summary>
		/// Same pattern as n_GetConversionMetadata: Java calls this for a managed override and
		/// receives a new local reference to the copied string.
		/// </summary>
		static IntPtr n_GetConversionSendId (IntPtr jnienv, IntPtr native__this)
		{
			Analytics __this = global::Java.Lang.Object.GetObject<Analytics> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.ConversionSendId);
		}

		static Delegate GetSetConversionSendId_Ljava_lang_String_Handler ()
		{
			if (cb_setConversionSendId_Ljava_lang_String_ == null)
				cb_setConversionSendId_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetConversionSendId_Ljava_lang_String_);
			return cb_setConversionSendId_Ljava_lang_String_;
		}

		/// <summary>
		/// Copies the Java string argument without taking ownership of it, then routes it through
		/// the managed setter.
		/// </summary>
		static void n_SetConversionSendId_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Analytics __this = global::Java.Lang.Object.GetObject<Analytics> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.ConversionSendId = p0;
		}

		/// <summary>
		/// String property backed by getConversionSendId and setConversionSendId. The marshalling
		/// matches ConversionMetadata, including the temporary Java string created and released on
		/// each write.
		/// </summary>
		public virtual unsafe string ConversionSendId {
			[global::Android.Runtime.RegisterAttribute("getConversionSendId", "()Ljava/lang/String;", "GetGetConversionSendIdHandler")]
			get {
				const string __id = "getConversionSendId.()Ljava/lang/String;";
				if (id_getConversionSendId == IntPtr.Zero)
					id_getConversionSendId = JNIEnv.GetMethodID (class_ref, "getConversionSendId", "()Ljava/lang/String;");
				try {
					if (GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getConversionSendId), JniHandleOwnership.TransferLocalRef);
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getConversionSendId", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[global::Android.Runtime.RegisterAttribute("setConversionSendId", "(Ljava/lang/String;)V", "GetSetConversionSendId_Ljava_lang_String_Handler")]
			set {
				const string __id = "setConversionSendId.(Ljava/lang/String;)V";
				if (id_setConversionSendId_Ljava_lang_String_ == IntPtr.Zero)
					id_setConversionSendId_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setConversionSendId", "(Ljava/lang/String;)V");
				// A local reference is created here and released in the finally block below.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					var __args = stackalloc JValue [1];
					__args [0] = new JValue (native_value);
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setConversionSendId_Ljava_lang_String_, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setConversionSendId", "(Ljava/lang/String;)V"), __args);
				} finally {
					// Releases the temporary Java string on both the success and exception paths.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static Delegate GetIsEnabledHandler ()
		{
			if (cb_isEnabled == null)
				cb_isEnabled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsEnabled);
			return cb_isEnabled;
		}

		/// <summary>
		/// Java-side entry for an overriding Enabled getter. The managed peer is looked up without
		/// taking ownership of the Java reference.
		/// </summary>
		static bool n_IsEnabled (IntPtr jnienv, IntPtr native__this)
		{
			Analytics __this = global::Java.Lang.Object.GetObject<Analytics> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Enabled;
		}

		static Delegate GetSetEnabled_ZHandler ()
		{
			if (cb_setEnabled_Z == null)
				cb_setEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetEnabled_Z);
			return cb_setEnabled_Z;
		}

		/// <summary>
		/// Forwards a Java call to setEnabled into the managed property setter, so a subclass
		/// override sees the new value.
		/// </summary>
		static void n_SetEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			Analytics __this = global::Java.Lang.Object.GetObject<Analytics> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Enabled = p0;
		}

		/// <summary>
		/// Bound to the Java pair isEnabled and setEnabled. A boolean crosses JNI directly, so no
		/// references need to be created or released here.
		/// </summary>
		public virtual unsafe bool Enabled {
			[global::Android.Runtime.RegisterAttribute("isEnabled", "()Z", "GetIsEnabledHandler")]
			get {
				const string __id = "isEnabled.()Z";
				if (id_isEnabled == IntPtr.Zero)
					id_isEnabled = JNIEnv.GetMethodID (class_ref, "isEnabled", "()Z");
				try {
					if (GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_isEnabled);
					return JNIEnv.CallNonvirtualBooleanMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isEnabled", "()Z"));
				} finally {
				}
			}
			[global::Android.Runtime.RegisterAttribute("setEnabled", "(Z)V", "GetSetEnabled_ZHandler")]
			set {
				const string __id = "setEnabled.(Z)V";
				if (id_setEnabled_Z == IntPtr.Zero)
					id_setEnabled_Z = JNIEnv.GetMethodID (class_ref, "setEnabled", "(Z)V");
				try {
					var __args = stackalloc JValue [1];
					__args [0] = new JValue (value);
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setEnabled_Z, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setEnabled", "(Z)V"), __args);
				} finally {
				}
			}
		}

		static Delegate GetIsAppInForegroundHandler ()
		{
			if (cb_isAppInForeground == null)
				cb_isAppInForeground = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsAppInForeground);
			return cb_isAppInForeground;
		}

		/// <summary>
		/// Java-side entry used only when a managed subclass overrides IsAppInForeground.
		/// </summary>
		static bool n_IsAppInForeground (IntPtr jnienv, IntPtr native__this)
		{
			Analytics __this = global::Java.Lang.Object.GetObject<Analytics> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsAppInForeground;
		}

		/// <summary>
		/// Read-only: only isAppInForeground is bound, so there is no setter and no setter
		/// callback.
		/// </summary>
		public virtual unsafe bool IsAppInForeground {
			[global::Android.Runtime.RegisterAttribute("isAppInForeground", "()Z", "GetIsAppInForegroundHandler")]
			get {
				const string __id = "isAppInForeground.()Z";
				if (id_isAppInForeground == IntPtr.Zero)
					id_isAppInForeground = JNIEnv.GetMethodID (class_ref, "isAppInForeground", "()Z");
				try {
					if (GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_isAppInForeground);
					return JNIEnv.CallNonvirtualBooleanMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isAppInForeground", "()Z"));
				} finally {
				}
			}
		}

		static Delegate GetAddEvent_Lcom_elnonix_analytics_Event_Handler ()
		{
			if (cb_addEvent_Lcom_elnonix_analytics_Event_ == null)
				cb_addEvent_Lcom_elnonix_analytics_Event_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AddEvent_Lcom_elnonix_analytics_Event_);
			return cb_addEvent_Lcom_elnonix_analytics_Event_;
		}

		/// <summary>
		/// Wraps the Java event argument without taking ownership, because the reference belongs to
		/// the Java caller for the length of the call.
		/// </summary>
		static void n_AddEvent_Lcom_elnonix_analytics_Event_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Analytics __this = global::Java.Lang.Object.GetObject<Analytics> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::ElnoNix.Analytics.Event p0 = global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.Event> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.AddEvent (p0);
		}

		/// <summary>
		/// Passes the event's existing Java reference straight through in the JValue, with no copy,
		/// so any change Java makes acts on the same object the caller holds.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute("addEvent", "(Lcom/elnonix/analytics/Event;)V", "GetAddEvent_Lcom_elnonix_analytics_Event_Handler")]
		public virtual unsafe void AddEvent (ElnoNix.Analytics.Event p0)
		{
			const string __id = "addEvent.(Lcom/elnonix/analytics/Event;)V";
			if (id_addEvent_Lcom_elnonix_analytics_Event_ == IntPtr.Zero)
				id_addEvent_Lcom_elnonix_analytics_Event_ = JNIEnv.GetMethodID (class_ref, "addEvent", "(Lcom/elnonix/analytics/Event;)V");
			try {
				var __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_addEvent_Lcom_elnonix_analytics_Event_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "addEvent", "(Lcom/elnonix/analytics/Event;)V"), __args);
			} finally {
			}
		}

		static Delegate GetAssociateIdentifiers_Lcom_elnonix_analytics_AssociatedIdentifiers_Handler ()
		{
			if (cb_associateIdentifiers_Lcom_elnonix_analytics_AssociatedIdentifiers_ == null)
				cb_associateIdentifiers_Lcom_elnonix_analytics_AssociatedIdentifiers_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AssociateIdentifiers_Lcom_elnonix_analytics_AssociatedIdentifiers_);
			return cb_associateIdentifiers_Lcom_elnonix_analytics_AssociatedIdentifiers_;
		}

		/// <summary>
		/// Wraps both the receiver and the identifiers argument as borrowed references before
		/// calling the managed method, so an override runs with managed objects.
		/// </summary>
		static void n_AssociateIdentifiers_Lcom_elnonix_analytics_AssociatedIdentifiers_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Analytics __this = global::Java.Lang.Object.GetObject<Analytics> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::ElnoNix.Analytics.AssociatedIdentifiers p0 = global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.AssociatedIdentifiers> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.AssociateIdentifiers (p0);
		}

		/// <summary>
		/// Hands an AssociatedIdentifiers object to Java by reference. The descriptor
		/// "(Lcom/elnonix/analytics/AssociatedIdentifiers;)V" takes one object and returns void.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute("associateIdentifiers", "(Lcom/elnonix/analytics/AssociatedIdentifiers;)V", "GetAssociateIdentifiers_Lcom_elnonix_analytics_AssociatedIdentifiers_Handler")]
		public virtual unsafe void AssociateIdentifiers (ElnoNix.Analytics.AssociatedIdentifiers p0)
		{
			const string __id = "associateIdentifiers.(Lcom/elnonix/analytics/AssociatedIdentifiers;)V";
			if (id_associateIdentifiers_Lcom_elnonix_analytics_AssociatedIdentifiers_ == IntPtr.Zero)
				id_associateIdentifiers_Lcom_elnonix_analytics_AssociatedIdentifiers_ = JNIEnv.GetMethodID (class_ref, "associateIdentifiers", "(Lcom/elnonix/analytics/AssociatedIdentifiers;)V");
			try {
				var __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_associateIdentifiers_Lcom_elnonix_analytics_AssociatedIdentifiers_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "associateIdentifiers", "(Lcom/elnonix/analytics/AssociatedIdentifiers;)V"), __args);
			} finally {
			}
		}

		static Delegate GetEditAssociatedIdentifiersHandler ()
		{
			if (cb_editAssociatedIdentifiers == null)
				cb_editAssociatedIdentifiers = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_EditAssociatedIdentifiers);
			return cb_editAssociatedIdentifiers;
		}

		/// <summary>
		/// Returns the editor to Java as a new local reference, so the managed wrapper keeps its
		/// own reference.
		/// </summary>
		static IntPtr n_EditAssociatedIdentifiers (IntPtr jnienv, IntPtr native__this)
		{
			Analytics __this = global::Java.Lang.Object.GetObject<Analytics> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.EditAssociatedIdentifiers ());
		}

		/// <summary>
		/// The '$' in "AssociatedIdentifiers$Editor" is the JNI spelling of a nested class. It maps
		/// to the managed nested type AssociatedIdentifiers.Editor, which wraps the returned
		/// object.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute("editAssociatedIdentifiers", "()Lcom/elnonix/analytics/AssociatedIdentifiers$Editor;", "GetEditAssociatedIdentifiersHandler")]
		public virtual unsafe global::ElnoNix.Analytics.AssociatedIdentifiers.Editor EditAssociatedIdentifiers ()
		{
			const string __id = "editAssociatedIdentifiers.()Lcom/elnonix/analytics/AssociatedIdentifiers$Editor;";
			if (id_editAssociatedIdentifiers == IntPtr.Zero)
				id_editAssociatedIdentifiers = JNIEnv.GetMethodID (class_ref, "editAssociatedIdentifiers", "()Lcom/elnonix/analytics/AssociatedIdentifiers$Editor;");
			try {
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.AssociatedIdentifiers.Editor> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_editAssociatedIdentifiers), JniHandleOwnership.TransferLocalRef);
				return global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.AssociatedIdentifiers.Editor> (JNIEnv.CallNonvirtualObjectMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "editAssociatedIdentifiers", "()Lcom/elnonix/analytics/AssociatedIdentifiers$Editor;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static Delegate GetRecordLocation_Landroid_location_Location_Handler ()
		{
			if (cb_recordLocation_Landroid_location_Location_ == null)
				cb_recordLocation_Landroid_location_Location_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_RecordLocation_Landroid_location_Location_);
			return cb_recordLocation_Landroid_location_Location_;
		}

		/// <summary>
		/// Called from Java for an override of the one-argument RecordLocation. The location is
		/// wrapped as a borrowed reference.
		/// </summary>
		static void n_RecordLocation_Landroid_location_Location_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Analytics __this = global::Java.Lang.Object.GetObject<Analytics> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Locations.Location p0 = global::Java.Lang.Object.GetObject<global::Android.Locations.Location> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.RecordLocation (p0);
		}

		/// <summary>
		/// One of two recordLocation overloads. JNI tells them apart only by descriptor, so each
		/// has its own ID field, callback and handler.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute("recordLocation", "(Landroid/location/Location;)V", "GetRecordLocation_Landroid_location_Location_Handler")]
		public virtual unsafe void RecordLocation (global::Android.Locations.Location p0)
		{
			const string __id = "recordLocation.(Landroid/location/Location;)V";
			if (id_recordLocation_Landroid_location_Location_ == IntPtr.Zero)
				id_recordLocation_Landroid_location_Location_ = JNIEnv.GetMethodID (class_ref, "recordLocation", "(Landroid/location/Location;)V");
			try {
				var __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_recordLocation_Landroid_location_Location_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "recordLocation", "(Landroid/location/Location;)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Separate handler for the three-argument overload. Its Action type has five parameters:
		/// the JNI environment, the receiver and the three Java arguments.
		/// </summary>
		static Delegate GetRecordLocation_Landroid_location_Location_Lcom_elnonix_location_LocationRequestOptions_IHandler ()
		{
			if (cb_recordLocation_Landroid_location_Location_Lcom_elnonix_location_LocationRequestOptions_I == null)
				cb_recordLocation_Landroid_location_Location_Lcom_elnonix_location_LocationRequestOptions_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, int>) n_RecordLocation_Landroid_location_Location_Lcom_elnonix_location_LocationRequestOptions_I);
			return cb_recordLocation_Landroid_location_Location_Lcom_elnonix_location_LocationRequestOptions_I;
		}

		/// <summary>
		/// The int arrives as a plain value in p2, while the two objects need wrapping. All three
		/// are then passed to the managed overload in the same order.
		/// </summary>
		static void n_RecordLocation_Landroid_location_Location_Lcom_elnonix_location_LocationRequestOptions_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, int p2)
		{
			Analytics __this = global::Java.Lang.Object.GetObject<Analytics> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Locations.Location p0 = global::Java.Lang.Object.GetObject<global::Android.Locations.Location> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::ElnoNix.Location.LocationRequestOptions p1 = global::Java.Lang.Object.GetObject<global::ElnoNix.Location.LocationRequestOptions> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.RecordLocation (p0, p1, p2);
		}

		/// <summary>
		/// The descriptor reads as follows: "Landroid/location/Location;" is the first object,
		/// "Lcom/elnonix/location/LocationRequestOptions;" the second, "I" an int, and "V" a void
		/// return.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute("recordLocation", "(Landroid/location/Location;Lcom/elnonix/location/LocationRequestOptions;I)V", "GetRecordLocation_Landroid_location_Location_Lcom_elnonix_location_LocationRequestOptions_IHandler")]
		public virtual unsafe void RecordLocation (global::Android.Locations.Location p0, global::ElnoNix.Location.LocationRequestOptions p1, int p2)
		{
			const string __id = "recordLocation.(Landroid/location/Location;Lcom/elnonix/location/LocationRequestOptions;I)V";
			if (id_recordLocation_Landroid_location_Location_Lcom_elnonix_location_LocationRequestOptions_I == IntPtr.Zero)
				id_recordLocation_Landroid_location_Location_Lcom_elnonix_location_LocationRequestOptions_I = JNIEnv.GetMethodID (class_ref, "recordLocation", "(Landroid/location/Location;Lcom/elnonix/location/LocationRequestOptions;I)V");
			try {
				// Three slots, filled in the same order as the descriptor's parameters. Putting
				// them in a different order would pass the wrong value to each Java parameter.
				var __args = stackalloc JValue [3];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_recordLocation_Landroid_location_Location_Lcom_elnonix_location_LocationRequestOptions_I, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "recordLocation", "(Landroid/location/Location;Lcom/elnonix/location/LocationRequestOptions;I)V"), __args);
			} finally {
			}
		}

		static Delegate GetTrackScreen_Ljava_lang_String_Handler ()
		{
			if (cb_trackScreen_Ljava_lang_String_ == null)
				cb_trackScreen_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_TrackScreen_Ljava_lang_String_);
			return cb_trackScreen_Ljava_lang_String_;
		}

		/// <summary>
		/// Copies the Java screen name into a managed string and calls TrackScreen, so a managed
		/// override receives it.
		/// </summary>
		static void n_TrackScreen_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Analytics __this = global::Java.Lang.Object.GetObject<Analytics> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.TrackScreen (p0);
		}

		/// <summary>
		/// Static and given an empty connector, so Java has no callback to route into managed code
		/// and there is no runtime-type check.
		/// </summary>
		[Android.Runtime.Register ("unregisterLifeCycleCallbacks", "()V", "")]
		public static unsafe void UnregisterLifeCycleCallbacks ()
		{
			const string __id = "unregisterLifeCycleCallbacks.()V";
			// Static methods need GetStaticMethodID and a call on the class rather than on an
			// instance. The ID is still cached after the first lookup.
			if (id_unregisterLifeCycleCallbacks == IntPtr.Zero)
				id_unregisterLifeCycleCallbacks = JNIEnv.GetStaticMethodID (class_ref, "unregisterLifeCycleCallbacks", "()V");
			try {
				JNIEnv.CallStaticVoidMethod (class_ref, id_unregisterLifeCycleCallbacks);
			} finally {
			}
		}
		/// <summary>
		/// Sends a screen name to the Java trackScreen method as a temporary Java string.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute("trackScreen", "(Ljava/lang/String;)V", "GetTrackScreen_Ljava_lang_String_Handler")]
		public virtual unsafe void TrackScreen (string p0)
		{
			const string __id = "trackScreen.(Ljava/lang/String;)V";
			if (id_trackScreen_Ljava_lang_String_ == IntPtr.Zero)
				id_trackScreen_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "trackScreen", "(Ljava/lang/String;)V");
			// Created outside the try block so that the finally block below can always delete it.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				var __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_trackScreen_Ljava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "trackScreen", "(Ljava/lang/String;)V"), __args);
			} finally {
				// Deletes the temporary Java string after the call, including when the call
				// throws.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}
	}
}
