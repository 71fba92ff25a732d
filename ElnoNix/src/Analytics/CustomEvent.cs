/*
 * Lets .NET code read and build analytics events that live as objects in a Java runtime, by
 * forwarding calls through JNI. CustomEvent wraps an existing Java CustomEvent and reads its data
 * and type by calling the Java getters. The nested Builder wraps the Java builder, and its
 * AddEvent and Create calls return a CustomEvent to the managed side. Class references and method
 * IDs are looked up on first use and cached in static fields. In the other direction, each Builder
 * method has a delegate and a static marshaling method that let Java call into a managed Builder,
 * converting JNI handles to .NET values and the result back to a local JNI handle.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Android.Runtime;
using ElnoNix.Json;
using Java.Math;
using System.Collections;

namespace ElnoNix.Analytics
{
	[global::Android.Runtime.RegisterAttribute("com/elnonix/analytics/CustomEvent", DoNotGenerateAcw=true)]
	public partial class CustomEvent : global::ElnoNix.Analytics.Event
	{
		
		/// <summary>
		/// Cache for the Java class reference. It starts at zero and is filled the first time
		/// class_ref is read. The new modifier hides any inherited member of the same name, so this
		/// type resolves its own Java class rather than Event's.
		/// </summary>
		internal new static IntPtr java_class_handle;
		internal new static IntPtr class_ref
		{
			get
			{
				// FindClass takes the handle by ref: when it is still zero it looks the class up
				// and stores the result, otherwise it returns the stored handle.
				return global::Android.Runtime.JNIEnv.FindClass ("com/elnonix/analytics/CustomEvent", ref java_class_handle);
			}
		}
		
		/// <summary>
		/// Java.Lang.Object compares the runtime type against ThresholdType and uses ThresholdClass
		/// to decide whether a call may dispatch virtually or must target this exact Java class.
		/// </summary>
		protected override IntPtr ThresholdClass
		{
			get { return class_ref; }
		}
		
		protected override global::System.Type ThresholdType
		{
			get { return typeof (CustomEvent); }
		}
		
		/// <summary>
		/// Wraps an already existing Java object and creates none. transfer says whether this
		/// wrapper takes over the given reference or only borrows it.
		/// </summary>
		protected CustomEvent (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
		
		/// <summary>
		/// Method ID for getEventData, resolved once on first access and reused for every later
		/// read.
		/// </summary>
		static IntPtr id_getEventData;
		protected override ElnoNix.Json.JsonMap EventData
		{
			[global::Android.Runtime.RegisterAttribute ("getEventData", "()Lcom/elnonix/json/JsonMap;", "GetGetEventDataHandler")]
			get
			{
				// Zero means not yet resolved; the lookup runs against class_ref, so it also
				// triggers the class lookup on first use.
				if (id_getEventData == IntPtr.Zero)
					id_getEventData = JNIEnv.GetMethodID (class_ref, "getEventData", "()Lcom/elnonix/json/JsonMap;");
				try {
					// CallObjectMethod returns a fresh local reference. TransferLocalRef hands it
					// to the wrapper, which releases it, so repeated reads do not pile up local
					// references.
					return global::Java.Lang.Object.GetObject<ElnoNix.Json.JsonMap> (JNIEnv.CallObjectMethod (Handle, id_getEventData), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static IntPtr id_getType;

		/// <summary>
		/// Reads the event type from the Java object on every access; nothing is cached on the
		/// managed side except the method ID.
		/// </summary>
		public override unsafe string Type
		{
			[global::Android.Runtime.Register ("getType", "()Ljava/lang/String;", "GetGetTypeHandler")]
			get
			{
				if (id_getType == IntPtr.Zero)
					id_getType = JNIEnv.GetMethodID (class_ref, "getType", "()Ljava/lang/String;");
				try {
					// GetString copies the Java string into a .NET string and, with
					// TransferLocalRef, deletes the local reference afterwards.
					return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getType), Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// The Register attribute ties each constant to the Java static field of the given name.
		/// These are C# constants, so their values are compiled into any calling assembly, and a
		/// change here takes effect there only after a rebuild.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("CONVERSION_METADATA")]
		public new const global::System.String ConversionMetadata = (global::System.String) "conversion_metadata";
		
		[global::Android.Runtime.RegisterAttribute ("CONVERSION_SEND_ID")]
		public new const global::System.String ConversionSendId = (global::System.String) "conversion_send_id";
		
		[global::Android.Runtime.RegisterAttribute ("EVENT_NAME")]
		public new const global::System.String EventName = (global::System.String) "event_name";
		
		[global::Android.Runtime.RegisterAttribute ("EVENT_VALUE")]
		public new const global::System.String EventValue = (global::System.String) "event_value";
		
		[global::Android.Runtime.RegisterAttribute ("INTERACTION_ID")]
		public new const global::System.String InteractionId = (global::System.String) "interaction_id";
		
		[global::Android.Runtime.RegisterAttribute ("INTERACTION_TYPE")]
		public new const global::System.String InteractionType = (global::System.String) "interaction_type";
		
		[global::Android.Runtime.RegisterAttribute ("LAST_RECEIVED_METADATA")]
		public new const global::System.String LastReceivedMetadata = (global::System.String) "last_received_metadata";
		
		/// <summary>
		/// Numeric limits mirrored from the Java class: 255, 100 and 20. Being constants, they are
		/// not read from the running Java class at any point.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("MAX_CHARACTER_LENGTH")]
		public new const int MaxCharacterLength = (int) 255;
		
		[global::Android.Runtime.RegisterAttribute ("MAX_PROPERTIES")]
		public new const int MaxProperties = (int) 100;
		
		[global::Android.Runtime.RegisterAttribute ("MAX_PROPERTY_COLLECTION_SIZE")]
		public new const int MaxPropertyCollectionSize = (int) 20;
		
		[global::Android.Runtime.RegisterAttribute ("MCRAP_TRANSACTION_TYPE")]
		public new const global::System.String McrapTransactionType = (global::System.String) "ua_mcrap";
		
		[global::Android.Runtime.RegisterAttribute ("PROPERTIES")]
		public new const global::System.String Properties = (global::System.String) "properties";
		
		[global::Android.Runtime.RegisterAttribute ("TRANSACTION_ID")]
		public new const global::System.String TransactionId = (global::System.String) "transaction_id";
		
		[global::Android.Runtime.RegisterAttribute ("com/elnonix/analytics/CustomEvent$Builder", DoNotGenerateAcw=true)]
		public partial class Builder : global::Java.Lang.Object
		{
			
			/// <summary>
			/// Class handle cache for the nested Java class CustomEvent$Builder, separate from
			/// CustomEvent's because it is a distinct Java class.
			/// </summary>
			internal static IntPtr java_class_handle;
			internal static IntPtr class_ref
			{
				get
				{
					// Same lazy lookup as in CustomEvent, keyed on the nested class name with its
					// dollar separator.
					return JNIEnv.FindClass ("com/elnonix/analytics/CustomEvent$Builder", ref java_class_handle);
				}
			}
			
			protected override IntPtr ThresholdClass
			{
				get { return class_ref; }
			}
			
			protected override global::System.Type ThresholdType
			{
				get { return typeof (Builder); }
			}
			
			/// <summary>
			/// Like CustomEvent's constructor, this only wraps an existing Java builder.
			/// </summary>
			protected Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}
			
			static IntPtr id_ctor_Ljava_lang_String_;
			
			/// <summary>
			/// Delegate for Java-to-.NET calls of addEvent, created once by GetAddEventHandler and
			/// reused afterwards.
			/// </summary>
			static Delegate cb_addEvent;
			#pragma warning disable 0169
			static Delegate GetAddEventHandler ()
			{
				// CreateDelegate wraps n_AddEvent so that a managed exception during the callback
				// is handled at the JNI boundary instead of unwinding through Java frames.
				if (cb_addEvent == null)
					cb_addEvent = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_AddEvent);
				return cb_addEvent;
			}
			#pragma warning restore 0169
			
			/// <summary>
			/// Runs when Java calls addEvent on an object backed by a managed Builder. native__this
			/// is resolved to its wrapper, and the managed AddEvent runs, including any override.
			/// </summary>
			static IntPtr n_AddEvent (IntPtr jnienv, IntPtr native__this)
			{
				// DoNotTransfer because native__this belongs to the Java caller, and the wrapper
				// must not delete it.
				var __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.CustomEvent.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// ToLocalJniHandle gives Java a new local reference to the returned event's Java
				// object.
				return JNIEnv.ToLocalJniHandle (__this.AddEvent ());
			}
			
			static IntPtr id_addEvent;
			[global::Android.Runtime.RegisterAttribute ("addEvent", "()Lcom/elnonix/analytics/CustomEvent;", "GetAddEventHandler")]
			public virtual global::ElnoNix.Analytics.CustomEvent AddEvent ()
			{
				if (id_addEvent == IntPtr.Zero)
					id_addEvent = JNIEnv.GetMethodID (class_ref, "addEvent", "()Lcom/elnonix/analytics/CustomEvent;");
				// Only the virtual path uses the cached id_addEvent; the non-virtual branch looks
				// up its method ID against ThresholdClass on every call.
				try {
					// GetType equals ThresholdType only for a plain Builder wrapper, where a
					// virtual Java call is right. For a C# subclass, a virtual call could reach
					// the subclass's Java-side override, go back through n_AddEvent and return
					// here. So the else branch calls Builder's own Java implementation
					// non-virtually. Example: a subclass that overrides AddEvent and calls
					// base.AddEvent() takes the else branch.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.CustomEvent> (JNIEnv.CallObjectMethod (Handle, id_addEvent), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.CustomEvent> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "addEvent", "()Lcom/elnonix/analytics/CustomEvent;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			
			static Delegate cb_addProperty_Ljava_lang_String_Z;
			static IntPtr id_addProperty_Ljava_lang_String_Z;
			#pragma warning disable 0169
			static Delegate GetAddProperty_Ljava_lang_String_ZHandler ()
			{
				if (cb_addProperty_Ljava_lang_String_Z == null)
					cb_addProperty_Ljava_lang_String_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool, IntPtr>) n_AddProperty_Ljava_lang_String_Z);
				return cb_addProperty_Ljava_lang_String_Z;
			}
			#pragma warning restore 0169
			
			/// <summary>
			/// p1 arrives as a bool already converted by the delegate signature, so only the string
			/// key needs converting before the managed overload runs.
			/// </summary>
			static IntPtr n_AddProperty_Ljava_lang_String_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1)
			{
				var __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.CustomEvent.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// GetString with DoNotTransfer copies the key without deleting the caller's
				// reference.
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.AddProperty (p0, p1));
				return __ret;
			}
			
			static Delegate cb_addProperty_Ljava_lang_String_D;
			static IntPtr id_addProperty_Ljava_lang_String_D;
			#pragma warning disable 0169
			static Delegate GetAddProperty_Ljava_lang_String_DHandler ()
			{
				if (cb_addProperty_Ljava_lang_String_D == null)
					cb_addProperty_Ljava_lang_String_D = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, double, IntPtr>) n_AddProperty_Ljava_lang_String_D);
				return cb_addProperty_Ljava_lang_String_D;
			}
			#pragma warning restore 0169
			
			/// <summary>
			/// Same pattern for a double value. Primitives pass by value through the delegate, with
			/// no handle to manage.
			/// </summary>
			static IntPtr n_AddProperty_Ljava_lang_String_D (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, double p1)
			{
				var __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.CustomEvent.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.AddProperty (p0, p1));
				return __ret;
			}
			
			static Delegate cb_addProperty_Ljava_lang_String_I;
			static IntPtr id_addProperty_Ljava_lang_String_I;
			#pragma warning disable 0169
			static Delegate GetAddProperty_Ljava_lang_String_IHandler ()
			{
				if (cb_addProperty_Ljava_lang_String_I == null)
					cb_addProperty_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int, IntPtr>) n_AddProperty_Ljava_lang_String_I);
				return cb_addProperty_Ljava_lang_String_I;
			}
			#pragma warning restore 0169
			
			/// <summary>
			/// The static type of p1 selects AddProperty(string, int), so each JNI signature
			/// reaches its own managed overload.
			/// </summary>
			static IntPtr n_AddProperty_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
			{
				var __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.CustomEvent.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.AddProperty (p0, p1));
				return __ret;
			}
			
			static Delegate cb_addProperty_Ljava_lang_String_Ljava_lang_String_;
			static IntPtr id_addProperty_Ljava_lang_String_Ljava_lang_String_;
			#pragma warning disable 0169
			static Delegate GetAddProperty_Ljava_lang_String_Ljava_lang_String_Handler ()
			{
				if (cb_addProperty_Ljava_lang_String_Ljava_lang_String_ == null)
					cb_addProperty_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_AddProperty_Ljava_lang_String_Ljava_lang_String_);
				return cb_addProperty_Ljava_lang_String_Ljava_lang_String_;
			}
			#pragma warning restore 0169
			
			/// <summary>
			/// Both arguments are Java strings, and both are copied to .NET strings before the
			/// call.
			/// </summary>
			static IntPtr n_AddProperty_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
			{
				var __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.CustomEvent.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.AddProperty (p0, p1));
				return __ret;
			}
			
			static Delegate cb_addProperty_Ljava_lang_String_Ljava_util_Collection_;
			static IntPtr id_addProperty_Ljava_lang_String_Ljava_util_Collection_;
			#pragma warning disable 0169
			static Delegate GetAddProperty_Ljava_lang_String_Ljava_util_Collection_Handler ()
			{
				if (cb_addProperty_Ljava_lang_String_Ljava_util_Collection_ == null)
					cb_addProperty_Ljava_lang_String_Ljava_util_Collection_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_AddProperty_Ljava_lang_String_Ljava_util_Collection_);
				return cb_addProperty_Ljava_lang_String_Ljava_util_Collection_;
			}
			#pragma warning restore 0169
			
			static IntPtr n_AddProperty_Ljava_lang_String_Ljava_util_Collection_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
			{
				var __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.CustomEvent.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				// FromJniHandle wraps the Java collection as ICollection<string> without owning
				// the caller's reference. Under JNI rules, that reference is valid only until this
				// callback returns.
				ICollection<string> p1 = global::Android.Runtime.JavaCollection<string>.FromJniHandle (native_p1, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.AddProperty (p0, p1));
				return __ret;
			}
			
			static Delegate cb_addProperty_Ljava_lang_String_J;
			static IntPtr id_addProperty_Ljava_lang_String_J;
			#pragma warning disable 0169
			static Delegate GetAddProperty_Ljava_lang_String_JHandler ()
			{
				if (cb_addProperty_Ljava_lang_String_J == null)
					cb_addProperty_Ljava_lang_String_J = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, long, IntPtr>) n_AddProperty_Ljava_lang_String_J);
				return cb_addProperty_Ljava_lang_String_J;
			}
			#pragma warning restore 0169
			
			/// <summary>
			/// long overload; the J in the JNI signature marks a Java long.
			/// </summary>
			static IntPtr n_AddProperty_Ljava_lang_String_J (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, long p1)
			{
				var __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.CustomEvent.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.AddProperty (p0, p1));
				return __ret;
			}
			
			/// <summary>
			/// create has the same shape as addEvent: it takes no arguments and returns a
			/// CustomEvent.
			/// </summary>
			static Delegate cb_create;
			#pragma warning disable 0169
			static Delegate GetCreateHandler ()
			{
				if (cb_create == null)
					cb_create = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Create);
				return cb_create;
			}
			#pragma warning restore 0169
			
			static IntPtr n_Create (IntPtr jnienv, IntPtr native__this)
			{
				var __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.CustomEvent.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The result goes back to Java as a new local reference, as with addEvent.
				return JNIEnv.ToLocalJniHandle (__this.Create ());
			}
			
			static IntPtr id_create;
			[global::Android.Runtime.RegisterAttribute ("create", "()Lcom/elnonix/analytics/CustomEvent;", "GetCreateHandler")]
			public virtual global::ElnoNix.Analytics.CustomEvent Create ()
			{
				if (id_create == IntPtr.Zero)
					id_create = JNIEnv.GetMethodID (class_ref, "create", "()Lcom/elnonix/analytics/CustomEvent;");
				try {
					// Same dispatch rule as AddEvent: a virtual call for a plain wrapper, and a
					// non-virtual call on Builder's class for a C# subclass, to avoid re-entering
					// an override.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.CustomEvent> (JNIEnv.CallObjectMethod (Handle, id_create), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.CustomEvent> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "create", "()Lcom/elnonix/analytics/CustomEvent;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			
			/// <summary>
			/// setAttribution takes a PushMessage, so its marshaling method wraps the Java argument
			/// as a managed object.
			/// </summary>
			static Delegate cb_setAttribution_Lcom_elnonix_push_PushMessage_;
			static IntPtr id_setAttribution_Lcom_elnonix_push_PushMessage_;
			#pragma warning disable 0169
			static Delegate GetSetAttribution_Lcom_elnonix_push_PushMessage_Handler ()
			{
				if (cb_setAttribution_Lcom_elnonix_push_PushMessage_ == null)
					cb_setAttribution_Lcom_elnonix_push_PushMessage_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetAttribution_Lcom_elnonix_push_PushMessage_);
				return cb_setAttribution_Lcom_elnonix_push_PushMessage_;
			}
			#pragma warning restore 0169
			
			static IntPtr n_SetAttribution_Lcom_elnonix_push_PushMessage_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				var __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.CustomEvent.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// GetObject returns a wrapper for the Java reference. DoNotTransfer leaves
				// ownership of that reference with the Java caller.
				var p0 = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.PushMessage> (native_p0, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetAttribution (p0));
				return __ret;
			}
			
			/// <summary>
			/// The setEventValue overloads accept double, int, String and BigDecimal, and each has
			/// its own delegate and method ID pair.
			/// </summary>
			static Delegate cb_setEventValue_D;
			static IntPtr id_setEventValue_D;
			#pragma warning disable 0169
			static Delegate GetSetEventValue_DHandler ()
			{
				if (cb_setEventValue_D == null)
					cb_setEventValue_D = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, double, IntPtr>) n_SetEventValue_D);
				return cb_setEventValue_D;
			}
			#pragma warning restore 0169
			
			static IntPtr n_SetEventValue_D (IntPtr jnienv, IntPtr native__this, double p0)
			{
				var __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.CustomEvent.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.SetEventValue (p0));
			}
			
			static Delegate cb_setEventValue_I;
			static IntPtr id_setEventValue_I;
			#pragma warning disable 0169
			static Delegate GetSetEventValue_IHandler ()
			{
				if (cb_setEventValue_I == null)
					cb_setEventValue_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_SetEventValue_I);
				return cb_setEventValue_I;
			}
			#pragma warning restore 0169
			
			/// <summary>
			/// int value; the delegate signature converts it, so no handle is involved.
			/// </summary>
			static IntPtr n_SetEventValue_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				var __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.CustomEvent.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.SetEventValue (p0));
			}
			
			static Delegate cb_setEventValue_Ljava_lang_String_;
			static IntPtr id_setEventValue_Ljava_lang_String_;
			#pragma warning disable 0169
			static Delegate GetSetEventValue_Ljava_lang_String_Handler ()
			{
				if (cb_setEventValue_Ljava_lang_String_ == null)
					cb_setEventValue_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetEventValue_Ljava_lang_String_);
				return cb_setEventValue_Ljava_lang_String_;
			}
			#pragma warning restore 0169
			
			static IntPtr n_SetEventValue_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				var __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.CustomEvent.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The value text is copied as a string here and passed on as is.
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetEventValue (p0));
				return __ret;
			}
			
			static Delegate cb_setEventValue_Ljava_math_BigDecimal_;
			static IntPtr id_setEventValue_Ljava_math_BigDecimal_;
			#pragma warning disable 0169
			static Delegate GetSetEventValue_Ljava_math_BigDecimal_Handler ()
			{
				if (cb_setEventValue_Ljava_math_BigDecimal_ == null)
					cb_setEventValue_Ljava_math_BigDecimal_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetEventValue_Ljava_math_BigDecimal_);
				return cb_setEventValue_Ljava_math_BigDecimal_;
			}
			#pragma warning restore 0169
			
			static IntPtr n_SetEventValue_Ljava_math_BigDecimal_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				var __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.CustomEvent.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// BigDecimal is itself a Java object, so it is wrapped rather than converted to a
				// .NET numeric type.
				var p0 = global::Java.Lang.Object.GetObject<global::Java.Math.BigDecimal> (native_p0, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetEventValue (p0));
				return __ret;
			}
			
			static Delegate cb_setInteraction_Lcom_elnonix_richpush_RichPushMessage_;
			static IntPtr id_setInteraction_Lcom_elnonix_richpush_RichPushMessage_;
			#pragma warning disable 0169
			static Delegate GetSetInteraction_Lcom_elnonix_richpush_RichPushMessage_Handler ()
			{
				if (cb_setInteraction_Lcom_elnonix_richpush_RichPushMessage_ == null)
					cb_setInteraction_Lcom_elnonix_richpush_RichPushMessage_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetInteraction_Lcom_elnonix_richpush_RichPushMessage_);
				return cb_setInteraction_Lcom_elnonix_richpush_RichPushMessage_;
			}
			#pragma warning restore 0169
			
			static IntPtr n_SetInteraction_Lcom_elnonix_richpush_RichPushMessage_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				var __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.CustomEvent.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// setInteraction from a RichPushMessage; the message is wrapped in the same way as
				// the PushMessage in setAttribution.
				var p0 = global::Java.Lang.Object.GetObject<global::ElnoNix.RichPush.RichPushMessage> (native_p0, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetInteraction (p0));
				return __ret;
			}
			
			static Delegate cb_setInteraction_Ljava_lang_String_Ljava_lang_String_;
			static IntPtr id_setInteraction_Ljava_lang_String_Ljava_lang_String_;
			#pragma warning disable 0169
			static Delegate GetSetInteraction_Ljava_lang_String_Ljava_lang_String_Handler ()
			{
				if (cb_setInteraction_Ljava_lang_String_Ljava_lang_String_ == null)
					cb_setInteraction_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_SetInteraction_Ljava_lang_String_Ljava_lang_String_);
				return cb_setInteraction_Ljava_lang_String_Ljava_lang_String_;
			}
			#pragma warning restore 0169
			
			/// <summary>
			/// Two-string overload of setInteraction. The strings are copied in order and passed as
			/// p0 and then p1.
			/// </summary>
			static IntPtr n_SetInteraction_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
			{
				var __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.CustomEvent.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetInteraction (p0, p1));
				return __ret;
			}
			
			static Delegate cb_setTransactionId_Ljava_lang_String_;
			static IntPtr id_setTransactionId_Ljava_lang_String_;
			#pragma warning disable 0169
			static Delegate GetSetTransactionId_Ljava_lang_String_Handler ()
			{
				if (cb_setTransactionId_Ljava_lang_String_ == null)
					cb_setTransactionId_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetTransactionId_Ljava_lang_String_);
				return cb_setTransactionId_Ljava_lang_String_;
			}
			#pragma warning restore 0169
			
			/// <summary>
			/// setTransactionId takes one Java string, which is copied to a .NET string. The
			/// builder returned by the managed call goes back to Java as a new local reference.
			/// </summary>
			static IntPtr n_SetTransactionId_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				var __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Analytics.CustomEvent.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetTransactionId (p0));
				return __ret;
			}
		}
	}
}
