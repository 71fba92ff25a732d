/*
 * Adds the constructor and the setter overloads of CustomEvent.Builder. Each member converts its
 * managed arguments to JNI values, calls the Java method whose signature matches the overload, and
 * wraps the Builder Java returns, so calls chain as in Main, where the double and the string-pair
 * overloads are used. The Builder methods are virtual, so each one picks virtual dispatch when the
 * runtime type matches ThresholdType and non-virtual dispatch to the Java implementation
 * otherwise. Every local reference created for a string or collection argument is deleted in a
 * finally block after the call.
 */
using System;
using Android.Runtime;

namespace ElnoNix.Analytics {

	public partial class CustomEvent
	{
		public partial class Builder
		{
			/// <summary>
			/// Java constructor taking the event name. In Main it receives "purchase".
			/// </summary>
			[Register (".ctor", "(Ljava/lang/String;)V", "")]
			public unsafe Builder (string p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// A non-zero Handle means Java created the object first and this peer is only
				// being attached, so construction stops here.
				if (Handle != IntPtr.Zero)
					return;
				// Local string reference for the name, deleted in the finally block on every path,
				// including the early return for subclasses.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_p0);
					// A managed subclass needs its own Java type instantiated, not the base
					// Builder class, so Java-side overrides resolve to the subclass.
					if (GetType () != typeof (Builder)) {
						// This overload finds the Java class and constructor from the managed type
						// and the signature string, so no cached method ID is used here.
						SetHandle (JNIEnv.StartCreateInstance (GetType (), "(Ljava/lang/String;)V", __args), JniHandleOwnership.TransferLocalRef);
						JNIEnv.FinishCreateInstance (Handle, "(Ljava/lang/String;)V", __args);
						return;
					}
					// Only the exact Builder type reaches this point, so the cached base-class
					// constructor ID applies.
					if (id_ctor_Ljava_lang_String_ == IntPtr.Zero)
						id_ctor_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/lang/String;)V");
					// The peer is registered before the Java constructor runs, so callbacks made
					// during construction can find it.
					SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_lang_String_, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			/// <summary>
			/// Overloads of AddProperty differ only in the type of p1, and C# picks among them by
			/// static type. For example, AddProperty("n", 5) binds to the int overload (signature
			/// I), while AddProperty("n", 5L) binds to the long overload (signature J).
			/// </summary>
			[Register ("addProperty", "(Ljava/lang/String;Z)Lcom/elnonix/analytics/CustomEvent$Builder;", "GetAddProperty_Ljava_lang_String_ZHandler")]
			public virtual unsafe Builder AddProperty (string p0, bool p1)
			{
				// Each overload keeps its own cached method ID, keyed by its full signature.
				if (id_addProperty_Ljava_lang_String_Z == IntPtr.Zero)
					id_addProperty_Ljava_lang_String_Z = JNIEnv.GetMethodID (class_ref, "addProperty", "(Ljava/lang/String;Z)Lcom/elnonix/analytics/CustomEvent$Builder;");
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					// Two slots: the converted key and the value.
					JValue* __args = stackalloc JValue [2];
					__args [0] = new JValue (native_p0);
					// Booleans go straight into the JValue as a JNI boolean, so only the key needs
					// a local reference.
					__args [1] = new JValue (p1);
					// When the runtime type matches ThresholdType, the method is called virtually
					// and any Java override runs. Otherwise the Java base method is called
					// non-virtually, so a managed override calling base does not recurse through
					// Java.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<Builder> (JNIEnv.CallObjectMethod (Handle, id_addProperty_Ljava_lang_String_Z, __args), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<Builder> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "addProperty", "(Ljava/lang/String;Z)Lcom/elnonix/analytics/CustomEvent$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			[Register ("addProperty", "(Ljava/lang/String;D)Lcom/elnonix/analytics/CustomEvent$Builder;", "GetAddProperty_Ljava_lang_String_DHandler")]
			public virtual unsafe Builder AddProperty (string p0, double p1)
			{
				if (id_addProperty_Ljava_lang_String_D == IntPtr.Zero)
					id_addProperty_Ljava_lang_String_D = JNIEnv.GetMethodID (class_ref, "addProperty", "(Ljava/lang/String;D)Lcom/elnonix/analytics/CustomEvent$Builder;");
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JValue* __args = stackalloc JValue [2];
					__args [0] = new JValue (native_p0);
					// A double is passed as a JNI double, matching D. In Main this overload is not
					// used. Only SetEventValue(12.5) takes a double there.
					__args [1] = new JValue (p1);
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<Builder> (JNIEnv.CallObjectMethod (Handle, id_addProperty_Ljava_lang_String_D, __args), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<Builder> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "addProperty", "(Ljava/lang/String;D)Lcom/elnonix/analytics/CustomEvent$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			[Register ("addProperty", "(Ljava/lang/String;I)Lcom/elnonix/analytics/CustomEvent$Builder;", "GetAddProperty_Ljava_lang_String_IHandler")]
			public virtual unsafe Builder AddProperty (string p0, int p1)
			{
				if (id_addProperty_Ljava_lang_String_I == IntPtr.Zero)
					id_addProperty_Ljava_lang_String_I = JNIEnv.GetMethodID (class_ref, "addProperty", "(Ljava/lang/String;I)Lcom/elnonix/analytics/CustomEvent$Builder;");
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JValue* __args = stackalloc JValue [2];
					__args [0] = new JValue (native_p0);
					__args [1] = new JValue (p1);
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<Builder> (JNIEnv.CallObjectMethod (Handle, id_addProperty_Ljava_lang_String_I, __args), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<Builder> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "addProperty", "(Ljava/lang/String;I)Lcom/elnonix/analytics/CustomEvent$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			/// <summary>
			/// Main calls this overload with ("item", "book"), because both arguments are strings.
			/// </summary>
			[Register ("addProperty", "(Ljava/lang/String;Ljava/lang/String;)Lcom/elnonix/analytics/CustomEvent$Builder;", "GetAddProperty_Ljava_lang_String_Ljava_lang_String_Handler")]
			public virtual unsafe Builder AddProperty (string p0, string p1)
			{
				if (id_addProperty_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
					id_addProperty_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "addProperty", "(Ljava/lang/String;Ljava/lang/String;)Lcom/elnonix/analytics/CustomEvent$Builder;");
				// Both strings become separate local references, and both are released in the
				// finally block.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				IntPtr native_p1 = JNIEnv.NewString (p1);
				try {
					JValue* __args = stackalloc JValue [2];
					__args [0] = new JValue (native_p0);
					__args [1] = new JValue (native_p1);
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<Builder> (JNIEnv.CallObjectMethod (Handle, id_addProperty_Ljava_lang_String_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<Builder> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "addProperty", "(Ljava/lang/String;Ljava/lang/String;)Lcom/elnonix/analytics/CustomEvent$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
				} finally {
					// Deleting both references keeps the local reference table from growing when
					// the builder is chained many times.
					JNIEnv.DeleteLocalRef (native_p0);
					JNIEnv.DeleteLocalRef (native_p1);
				}
			}

			/// <summary>
			/// The collection overload turns the managed strings into a Java collection before the
			/// call.
			/// </summary>
			[Register ("addProperty", "(Ljava/lang/String;Ljava/util/Collection;)Lcom/elnonix/analytics/CustomEvent$Builder;", "GetAddProperty_Ljava_lang_String_Ljava_util_Collection_Handler")]
			public virtual unsafe Builder AddProperty (string p0, global::System.Collections.Generic.ICollection<string> p1)
			{
				if (id_addProperty_Ljava_lang_String_Ljava_util_Collection_ == IntPtr.Zero)
					id_addProperty_Ljava_lang_String_Ljava_util_Collection_ = JNIEnv.GetMethodID (class_ref, "addProperty", "(Ljava/lang/String;Ljava/util/Collection;)Lcom/elnonix/analytics/CustomEvent$Builder;");
				IntPtr native_p0 = JNIEnv.NewString (p0);
				// ToLocalJniHandle yields a local reference to a Java collection holding the
				// strings, and the finally block releases it.
				IntPtr native_p1 = global::Android.Runtime.JavaCollection<string>.ToLocalJniHandle (p1);
				try {
					JValue* __args = stackalloc JValue [2];
					__args [0] = new JValue (native_p0);
					__args [1] = new JValue (native_p1);
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<Builder> (JNIEnv.CallObjectMethod (Handle, id_addProperty_Ljava_lang_String_Ljava_util_Collection_, __args), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<Builder> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "addProperty", "(Ljava/lang/String;Ljava/util/Collection;)Lcom/elnonix/analytics/CustomEvent$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
					JNIEnv.DeleteLocalRef (native_p1);
				}
			}

			/// <summary>
			/// A long goes through as a 64-bit JNI long, matching J, so values beyond the int range
			/// keep their full width.
			/// </summary>
			[Register ("addProperty", "(Ljava/lang/String;J)Lcom/elnonix/analytics/CustomEvent$Builder;", "GetAddProperty_Ljava_lang_String_JHandler")]
			public virtual unsafe Builder AddProperty (string p0, long p1)
			{
				if (id_addProperty_Ljava_lang_String_J == IntPtr.Zero)
					id_addProperty_Ljava_lang_String_J = JNIEnv.GetMethodID (class_ref, "addProperty", "(Ljava/lang/String;J)Lcom/elnonix/analytics/CustomEvent$Builder;");
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JValue* __args = stackalloc JValue [2];
					__args [0] = new JValue (native_p0);
					__args [1] = new JValue (p1);
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<Builder> (JNIEnv.CallObjectMethod (Handle, id_addProperty_Ljava_lang_String_J, __args), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<Builder> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "addProperty", "(Ljava/lang/String;J)Lcom/elnonix/analytics/CustomEvent$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			/// <summary>
			/// Passes the push message's own handle through JValue, so no new local reference is
			/// created and nothing needs deleting.
			/// </summary>
			[Register ("setAttribution", "(Lcom/elnonix/push/PushMessage;)Lcom/elnonix/analytics/CustomEvent$Builder;", "GetSetAttribution_Lcom_elnonix_push_PushMessage_Handler")]
			public virtual unsafe Builder SetAttribution (global::ElnoNix.Push.PushMessage p0)
			{
				if (id_setAttribution_Lcom_elnonix_push_PushMessage_ == IntPtr.Zero)
					id_setAttribution_Lcom_elnonix_push_PushMessage_ = JNIEnv.GetMethodID (class_ref, "setAttribution", "(Lcom/elnonix/push/PushMessage;)Lcom/elnonix/analytics/CustomEvent$Builder;");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<Builder> (JNIEnv.CallObjectMethod (Handle, id_setAttribution_Lcom_elnonix_push_PushMessage_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<Builder> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setAttribution", "(Lcom/elnonix/push/PushMessage;)Lcom/elnonix/analytics/CustomEvent$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Main calls this overload with 12.5. A literal such as 12 would bind to the int
			/// overload instead, which uses signature I.
			/// </summary>
			[Register ("setEventValue", "(D)Lcom/elnonix/analytics/CustomEvent$Builder;", "GetSetEventValue_DHandler")]
			public virtual unsafe Builder SetEventValue (double p0)
			{
				if (id_setEventValue_D == IntPtr.Zero)
					id_setEventValue_D = JNIEnv.GetMethodID (class_ref, "setEventValue", "(D)Lcom/elnonix/analytics/CustomEvent$Builder;");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<Builder> (JNIEnv.CallObjectMethod (Handle, id_setEventValue_D, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<Builder> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setEventValue", "(D)Lcom/elnonix/analytics/CustomEvent$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// The int overload maps to signature I. An int argument binds here, not to the double
			/// overload.
			/// </summary>
			[Register ("setEventValue", "(I)Lcom/elnonix/analytics/CustomEvent$Builder;", "GetSetEventValue_IHandler")]
			public virtual unsafe Builder SetEventValue (int p0)
			{
				if (id_setEventValue_I == IntPtr.Zero)
					id_setEventValue_I = JNIEnv.GetMethodID (class_ref, "setEventValue", "(I)Lcom/elnonix/analytics/CustomEvent$Builder;");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<Builder> (JNIEnv.CallObjectMethod (Handle, id_setEventValue_I, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<Builder> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setEventValue", "(I)Lcom/elnonix/analytics/CustomEvent$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// The string overload sends the value as a Java string, and the finally block deletes
			/// that reference after the call.
			/// </summary>
			[Register ("setEventValue", "(Ljava/lang/String;)Lcom/elnonix/analytics/CustomEvent$Builder;", "GetSetEventValue_Ljava_lang_String_Handler")]
			public virtual unsafe Builder SetEventValue (string p0)
			{
				if (id_setEventValue_Ljava_lang_String_ == IntPtr.Zero)
					id_setEventValue_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setEventValue", "(Ljava/lang/String;)Lcom/elnonix/analytics/CustomEvent$Builder;");
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_p0);
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<Builder> (JNIEnv.CallObjectMethod (Handle, id_setEventValue_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<Builder> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setEventValue", "(Ljava/lang/String;)Lcom/elnonix/analytics/CustomEvent$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			/// <summary>
			/// Takes a Java BigDecimal peer, so its existing handle is passed without conversion.
			/// </summary>
			[Register ("setEventValue", "(Ljava/math/BigDecimal;)Lcom/elnonix/analytics/CustomEvent$Builder;", "GetSetEventValue_Ljava_math_BigDecimal_Handler")]
			public virtual unsafe Builder SetEventValue (global::Java.Math.BigDecimal p0)
			{
				if (id_setEventValue_Ljava_math_BigDecimal_ == IntPtr.Zero)
					id_setEventValue_Ljava_math_BigDecimal_ = JNIEnv.GetMethodID (class_ref, "setEventValue", "(Ljava/math/BigDecimal;)Lcom/elnonix/analytics/CustomEvent$Builder;");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<Builder> (JNIEnv.CallObjectMethod (Handle, id_setEventValue_Ljava_math_BigDecimal_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<Builder> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setEventValue", "(Ljava/math/BigDecimal;)Lcom/elnonix/analytics/CustomEvent$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Passes the rich push message's existing handle, so no local reference needs cleanup.
			/// </summary>
			[Register ("setInteraction", "(Lcom/elnonix/richpush/RichPushMessage;)Lcom/elnonix/analytics/CustomEvent$Builder;", "GetSetInteraction_Lcom_elnonix_richpush_RichPushMessage_Handler")]
			public virtual unsafe Builder SetInteraction (global::ElnoNix.RichPush.RichPushMessage p0)
			{
				if (id_setInteraction_Lcom_elnonix_richpush_RichPushMessage_ == IntPtr.Zero)
					id_setInteraction_Lcom_elnonix_richpush_RichPushMessage_ = JNIEnv.GetMethodID (class_ref, "setInteraction", "(Lcom/elnonix/richpush/RichPushMessage;)Lcom/elnonix/analytics/CustomEvent$Builder;");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<Builder> (JNIEnv.CallObjectMethod (Handle, id_setInteraction_Lcom_elnonix_richpush_RichPushMessage_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<Builder> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setInteraction", "(Lcom/elnonix/richpush/RichPushMessage;)Lcom/elnonix/analytics/CustomEvent$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Converts both strings to local references and deletes both after the call, whichever
			/// dispatch branch runs.
			/// </summary>
			[Register ("setInteraction", "(Ljava/lang/String;Ljava/lang/String;)Lcom/elnonix/analytics/CustomEvent$Builder;", "GetSetInteraction_Ljava_lang_String_Ljava_lang_String_Handler")]
			public virtual unsafe Builder SetInteraction (string p0, string p1)
			{
				if (id_setInteraction_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
					id_setInteraction_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setInteraction", "(Ljava/lang/String;Ljava/lang/String;)Lcom/elnonix/analytics/CustomEvent$Builder;");
				IntPtr native_p0 = JNIEnv.NewString (p0);
				IntPtr native_p1 = JNIEnv.NewString (p1);
				try {
					JValue* __args = stackalloc JValue [2];
					__args [0] = new JValue (native_p0);
					__args [1] = new JValue (native_p1);
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<Builder> (JNIEnv.CallObjectMethod (Handle, id_setInteraction_Ljava_lang_String_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<Builder> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setInteraction", "(Ljava/lang/String;Ljava/lang/String;)Lcom/elnonix/analytics/CustomEvent$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
					JNIEnv.DeleteLocalRef (native_p1);
				}
			}

			/// <summary>
			/// Sends the transaction id as a Java string, and the finally block deletes that
			/// reference after the call.
			/// </summary>
			[Register ("setTransactionId", "(Ljava/lang/String;)Lcom/elnonix/analytics/CustomEvent$Builder;", "GetSetTransactionId_Ljava_lang_String_Handler")]
			public virtual unsafe Builder SetTransactionId (string p0)
			{
				if (id_setTransactionId_Ljava_lang_String_ == IntPtr.Zero)
					id_setTransactionId_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setTransactionId", "(Ljava/lang/String;)Lcom/elnonix/analytics/CustomEvent$Builder;");
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_p0);
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<Builder> (JNIEnv.CallObjectMethod (Handle, id_setTransactionId_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<Builder> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setTransactionId", "(Ljava/lang/String;)Lcom/elnonix/analytics/CustomEvent$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
				} finally {
					// Runs after either dispatch branch, or after an exception, so the id
					// reference is always released.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}
	}
}
