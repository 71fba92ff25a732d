/*
 * Builds in-app messages on the Java side through a managed fluent builder. The Builder
 * constructor creates a Java builder object. Each Set method forwards one value to the Java setter
 * of the same name and wraps the builder that Java returns, and Create asks Java for the finished
 * InAppMessage. Each call caches its JNI method ID in a static field on first use. String and map
 * arguments become temporary local references that are deleted after the call, while Java.Lang
 * arguments are passed by their existing handles.
 */
using System;
using Android.Runtime;

namespace ElnoNix.Push.InApp {

/// <summary>
/// An in-app message (banner), made with its Builder.
/// </summary>
[global::Android.Runtime.Register ("com/elnonix/push/iam/InAppMessage", DoNotGenerateAcw=true)]
public sealed partial class InAppMessage : global::Java.Lang.Object {
	internal static IntPtr java_class_handle;
	internal static IntPtr class_ref => JNIEnv.FindClass ("com/elnonix/push/iam/InAppMessage", ref java_class_handle);

	protected override IntPtr ThresholdClass => class_ref;

	protected override global::System.Type ThresholdType => typeof (InAppMessage);

	internal InAppMessage (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}

	/// <summary>
	/// Register ties this constant to the Java static field POSITION_BOTTOM. Because it is a C#
	/// const, callers compile the value 1 into their own code, so it has to keep matching the Java
	/// field.
	/// </summary>
	[Register ("POSITION_BOTTOM")]
	public const int PositionBottom = (int) 1;

	[global::Android.Runtime.Register ("com/elnonix/push/iam/InAppMessage$Builder", DoNotGenerateAcw=true)]
	public sealed partial class Builder : global::Java.Lang.Object {
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref => JNIEnv.FindClass ("com/elnonix/push/iam/InAppMessage$Builder", ref java_class_handle);

		protected override IntPtr ThresholdClass => class_ref;

		protected override global::System.Type ThresholdType => typeof (Builder);

		internal Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static IntPtr id_ctor;
		[Register (".ctor", "()V", "")]
		public unsafe Builder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Handle is non-zero here only if it was set before this body ran, meaning a Java
			// object is already bound to this peer. In that case no second Java object is created.
			if (Handle != IntPtr.Zero)
				return;
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			// Creation happens in two calls. SetHandle binds the new Java object to this peer and
			// takes over its local reference (TransferLocalRef) before FinishCreateInstance
			// completes the construction.
			SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
		}

		static IntPtr id_create;
		[Register ("create", "()Lcom/elnonix/push/iam/InAppMessage;", "")]
		public unsafe global::ElnoNix.Push.InApp.InAppMessage Create ()
		{
			if (id_create == IntPtr.Zero)
				id_create = JNIEnv.GetMethodID (class_ref, "create", "()Lcom/elnonix/push/iam/InAppMessage;");
			// The local reference to the Java result is handed to GetObject, which owns it from
			// then on and returns a managed InAppMessage for it.
			return global::Java.Lang.Object.GetObject<global::ElnoNix.Push.InApp.InAppMessage> (JNIEnv.CallObjectMethod (Handle, id_create), JniHandleOwnership.TransferLocalRef);
		}

		static IntPtr id_setAlert_Ljava_lang_String_;
		[Register ("setAlert", "(Ljava/lang/String;)Lcom/elnonix/push/iam/InAppMessage$Builder;", "")]
		public unsafe global::ElnoNix.Push.InApp.InAppMessage.Builder SetAlert (string p0)
		{
			if (id_setAlert_Ljava_lang_String_ == IntPtr.Zero)
				id_setAlert_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setAlert", "(Ljava/lang/String;)Lcom/elnonix/push/iam/InAppMessage$Builder;");
			// NewString makes a new local reference. The finally block deletes it even when the
			// Java call throws; without that, each call would leave one local reference behind.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// A single stack-allocated JValue carries the one argument the Java setter
				// expects.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				// The returned builder is wrapped so calls can be chained. For example, new
				// Builder().SetAlert(text).SetPosition(PositionBottom).Create() makes four Java
				// calls on one Java builder, assuming Java returns the same object.
				return global::Java.Lang.Object.GetObject<global::ElnoNix.Push.InApp.InAppMessage.Builder> (JNIEnv.CallObjectMethod (Handle, id_setAlert_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static IntPtr id_setClickActionValues_Ljava_util_Map_;
		[Register ("setClickActionValues", "(Ljava/util/Map;)Lcom/elnonix/push/iam/InAppMessage$Builder;", "")]
		public unsafe global::ElnoNix.Push.InApp.InAppMessage.Builder SetClickActionValues (global::System.Collections.Generic.IDictionary<string, global::ElnoNix.Actions.ActionValue> p0)
		{
			if (id_setClickActionValues_Ljava_util_Map_ == IntPtr.Zero)
				id_setClickActionValues_Ljava_util_Map_ = JNIEnv.GetMethodID (class_ref, "setClickActionValues", "(Ljava/util/Map;)Lcom/elnonix/push/iam/InAppMessage$Builder;");
			// The dictionary is converted into a Java Map local reference with string keys and
			// ActionValue values. The finally block deletes that reference after the call, just as
			// SetAlert does for its string.
			IntPtr native_p0 = global::Android.Runtime.JavaDictionary<string, global::ElnoNix.Actions.ActionValue>.ToLocalJniHandle (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				return global::Java.Lang.Object.GetObject<global::ElnoNix.Push.InApp.InAppMessage.Builder> (JNIEnv.CallObjectMethod (Handle, id_setClickActionValues_Ljava_util_Map_, __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static IntPtr id_setDuration_Ljava_lang_Long_;
		[Register ("setDuration", "(Ljava/lang/Long;)Lcom/elnonix/push/iam/InAppMessage$Builder;", "")]
		public unsafe global::ElnoNix.Push.InApp.InAppMessage.Builder SetDuration (global::Java.Lang.Long p0)
		{
			if (id_setDuration_Ljava_lang_Long_ == IntPtr.Zero)
				id_setDuration_Ljava_lang_Long_ = JNIEnv.GetMethodID (class_ref, "setDuration", "(Ljava/lang/Long;)Lcom/elnonix/push/iam/InAppMessage$Builder;");
			JValue* __args = stackalloc JValue [1];
			// The Long is passed by its existing Java handle. No local reference is made here, so
			// there is nothing to delete, unlike SetAlert and SetClickActionValues.
			__args [0] = new JValue (p0);
			return global::Java.Lang.Object.GetObject<global::ElnoNix.Push.InApp.InAppMessage.Builder> (JNIEnv.CallObjectMethod (Handle, id_setDuration_Ljava_lang_Long_, __args), JniHandleOwnership.TransferLocalRef);
		}

		static IntPtr id_setPosition_I;
		[Register ("setPosition", "(I)Lcom/elnonix/push/iam/InAppMessage$Builder;", "")]
		public unsafe global::ElnoNix.Push.InApp.InAppMessage.Builder SetPosition (int p0)
		{
			if (id_setPosition_I == IntPtr.Zero)
				id_setPosition_I = JNIEnv.GetMethodID (class_ref, "setPosition", "(I)Lcom/elnonix/push/iam/InAppMessage$Builder;");
			JValue* __args = stackalloc JValue [1];
			// The position travels as a primitive JNI int, matching the (I) signature, so no
			// conversion or cleanup is needed.
			__args [0] = new JValue (p0);
			return global::Java.Lang.Object.GetObject<global::ElnoNix.Push.InApp.InAppMessage.Builder> (JNIEnv.CallObjectMethod (Handle, id_setPosition_I, __args), JniHandleOwnership.TransferLocalRef);
		}

		static IntPtr id_setPrimaryColor_Ljava_lang_Integer_;
		[Register ("setPrimaryColor", "(Ljava/lang/Integer;)Lcom/elnonix/push/iam/InAppMessage$Builder;", "")]
		public unsafe global::ElnoNix.Push.InApp.InAppMessage.Builder SetPrimaryColor (global::Java.Lang.Integer p0)
		{
			if (id_setPrimaryColor_Ljava_lang_Integer_ == IntPtr.Zero)
				id_setPrimaryColor_Ljava_lang_Integer_ = JNIEnv.GetMethodID (class_ref, "setPrimaryColor", "(Ljava/lang/Integer;)Lcom/elnonix/push/iam/InAppMessage$Builder;");
			JValue* __args = stackalloc JValue [1];
			// The color is a boxed Integer passed as an object handle, which matches the
			// (Ljava/lang/Integer;) signature rather than a primitive int.
			__args [0] = new JValue (p0);
			return global::Java.Lang.Object.GetObject<global::ElnoNix.Push.InApp.InAppMessage.Builder> (JNIEnv.CallObjectMethod (Handle, id_setPrimaryColor_Ljava_lang_Integer_, __args), JniHandleOwnership.TransferLocalRef);
		}

		static IntPtr id_setSecondaryColor_Ljava_lang_Integer_;
		[Register ("setSecondaryColor", "(Ljava/lang/Integer;)Lcom/elnonix/push/iam/InAppMessage$Builder;", "")]
		public unsafe global::ElnoNix.Push.InApp.InAppMessage.Builder SetSecondaryColor (global::Java.Lang.Integer p0)
		{
			if (id_setSecondaryColor_Ljava_lang_Integer_ == IntPtr.Zero)
				id_setSecondaryColor_Ljava_lang_Integer_ = JNIEnv.GetMethodID (class_ref, "setSecondaryColor", "(Ljava/lang/Integer;)Lcom/elnonix/push/iam/InAppMessage$Builder;");
			JValue* __args = stackalloc JValue [1];
			// This works like SetPrimaryColor: the boxed Integer handle is sent unchanged to the
			// Java setSecondaryColor method.
			__args [0] = new JValue (p0);
			return global::Java.Lang.Object.GetObject<global::ElnoNix.Push.InApp.InAppMessage.Builder> (JNIEnv.CallObjectMethod (Handle, id_setSecondaryColor_Ljava_lang_Integer_, __args), JniHandleOwnership.TransferLocalRef);
		}
	}
}
}
