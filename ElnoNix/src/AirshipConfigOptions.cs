/*
 * Managed peer of the SDK configuration class and its nested Builder. Each Builder setter converts
 * its argument, calls the matching Java setter through a method ID cached on first use, and wraps
 * the Builder that Java returns, so calls can be chained as in Main. Build returns the finished
 * configuration. Both classes are sealed, so every call is a plain virtual JNI call with no
 * ThresholdType check.
 */
using System;
using Android.Runtime;

namespace ElnoNix {

/// <summary>
/// The SDK configuration, made with its Builder.
/// </summary>
[global::Android.Runtime.Register ("com/elnonix/AirshipConfigOptions", DoNotGenerateAcw=true)]
public sealed partial class AirshipConfigOptions : global::Java.Lang.Object {
	/// <summary>
	/// Filled by FindClass on the first read of class_ref, then reused.
	/// </summary>
	internal static IntPtr java_class_handle;
	internal static IntPtr class_ref => JNIEnv.FindClass ("com/elnonix/AirshipConfigOptions", ref java_class_handle);

	protected override IntPtr ThresholdClass => class_ref;

	protected override global::System.Type ThresholdType => typeof (AirshipConfigOptions);

	/// <summary>
	/// Internal, so outside code gets a configuration from Builder.Build.
	/// </summary>
	internal AirshipConfigOptions (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}

	[global::Android.Runtime.Register ("com/elnonix/AirshipConfigOptions$Builder", DoNotGenerateAcw=true)]
	public sealed partial class Builder : global::Java.Lang.Object {
		/// <summary>
		/// Separate from the outer class's cache because the nested Builder is its own Java class,
		/// with a $Builder name.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref => JNIEnv.FindClass ("com/elnonix/AirshipConfigOptions$Builder", ref java_class_handle);

		protected override IntPtr ThresholdClass => class_ref;

		protected override global::System.Type ThresholdType => typeof (Builder);

		internal Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Constructor method ID, looked up on the first managed construction.
		/// </summary>
		static IntPtr id_ctor;
		[Register (".ctor", "()V", "")]
		public unsafe Builder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle here means the Java object already exists and this peer is being
			// attached to it, so no second Java instance may be made.
			if (Handle != IntPtr.Zero)
				return;
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			// The handle is registered before FinishCreateInstance runs the Java constructor, so
			// any call back into managed code during construction can find this peer.
			SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
		}

		static IntPtr id_build;
		[Register ("build", "()Lcom/elnonix/AirshipConfigOptions;", "")]
		public unsafe global::ElnoNix.AirshipConfigOptions Build ()
		{
			if (id_build == IntPtr.Zero)
				id_build = JNIEnv.GetMethodID (class_ref, "build", "()Lcom/elnonix/AirshipConfigOptions;");
			// The Java call takes no arguments, so no argument array is built.
			return global::Java.Lang.Object.GetObject<global::ElnoNix.AirshipConfigOptions> (JNIEnv.CallObjectMethod (Handle, id_build), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Each setter caches its own method ID in its own field, keyed by the Java name and
		/// signature.
		/// </summary>
		static IntPtr id_setDevelopmentAppKey_Ljava_lang_String_;
		[Register ("setDevelopmentAppKey", "(Ljava/lang/String;)Lcom/elnonix/AirshipConfigOptions$Builder;", "")]
		public unsafe global::ElnoNix.AirshipConfigOptions.Builder SetDevelopmentAppKey (string p0)
		{
			if (id_setDevelopmentAppKey_Ljava_lang_String_ == IntPtr.Zero)
				id_setDevelopmentAppKey_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setDevelopmentAppKey", "(Ljava/lang/String;)Lcom/elnonix/AirshipConfigOptions$Builder;");
			// Builds a local Java string from p0. The finally block releases it after the call,
			// even if the call throws.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				// Returns whatever Builder Java hands back. Main's chaining relies on it.
				return global::Java.Lang.Object.GetObject<global::ElnoNix.AirshipConfigOptions.Builder> (JNIEnv.CallObjectMethod (Handle, id_setDevelopmentAppKey_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static IntPtr id_setDevelopmentAppSecret_Ljava_lang_String_;
		[Register ("setDevelopmentAppSecret", "(Ljava/lang/String;)Lcom/elnonix/AirshipConfigOptions$Builder;", "")]
		public unsafe global::ElnoNix.AirshipConfigOptions.Builder SetDevelopmentAppSecret (string p0)
		{
			if (id_setDevelopmentAppSecret_Ljava_lang_String_ == IntPtr.Zero)
				id_setDevelopmentAppSecret_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setDevelopmentAppSecret", "(Ljava/lang/String;)Lcom/elnonix/AirshipConfigOptions$Builder;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				return global::Java.Lang.Object.GetObject<global::ElnoNix.AirshipConfigOptions.Builder> (JNIEnv.CallObjectMethod (Handle, id_setDevelopmentAppSecret_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static IntPtr id_setGcmSender_Ljava_lang_String_;
		[Register ("setGcmSender", "(Ljava/lang/String;)Lcom/elnonix/AirshipConfigOptions$Builder;", "")]
		public unsafe global::ElnoNix.AirshipConfigOptions.Builder SetGcmSender (string p0)
		{
			if (id_setGcmSender_Ljava_lang_String_ == IntPtr.Zero)
				id_setGcmSender_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setGcmSender", "(Ljava/lang/String;)Lcom/elnonix/AirshipConfigOptions$Builder;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				return global::Java.Lang.Object.GetObject<global::ElnoNix.AirshipConfigOptions.Builder> (JNIEnv.CallObjectMethod (Handle, id_setGcmSender_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Takes a primitive boolean, so no local reference is created and no finally block is
		/// needed.
		/// </summary>
		static IntPtr id_setInProduction_Z;
		[Register ("setInProduction", "(Z)Lcom/elnonix/AirshipConfigOptions$Builder;", "")]
		public unsafe global::ElnoNix.AirshipConfigOptions.Builder SetInProduction (bool p0)
		{
			if (id_setInProduction_Z == IntPtr.Zero)
				id_setInProduction_Z = JNIEnv.GetMethodID (class_ref, "setInProduction", "(Z)Lcom/elnonix/AirshipConfigOptions$Builder;");
			JValue* __args = stackalloc JValue [1];
			// The bool is passed directly as a JNI boolean, which matches the "Z" in the
			// signature.
			__args [0] = new JValue (p0);
			return global::Java.Lang.Object.GetObject<global::ElnoNix.AirshipConfigOptions.Builder> (JNIEnv.CallObjectMethod (Handle, id_setInProduction_Z, __args), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// In Main this is the first link in the chain, so it runs on the Builder made by the
		/// parameterless constructor.
		/// </summary>
		static IntPtr id_setProductionAppKey_Ljava_lang_String_;
		[Register ("setProductionAppKey", "(Ljava/lang/String;)Lcom/elnonix/AirshipConfigOptions$Builder;", "")]
		public unsafe global::ElnoNix.AirshipConfigOptions.Builder SetProductionAppKey (string p0)
		{
			if (id_setProductionAppKey_Ljava_lang_String_ == IntPtr.Zero)
				id_setProductionAppKey_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setProductionAppKey", "(Ljava/lang/String;)Lcom/elnonix/AirshipConfigOptions$Builder;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				return global::Java.Lang.Object.GetObject<global::ElnoNix.AirshipConfigOptions.Builder> (JNIEnv.CallObjectMethod (Handle, id_setProductionAppKey_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static IntPtr id_setProductionAppSecret_Ljava_lang_String_;
		[Register ("setProductionAppSecret", "(Ljava/lang/String;)Lcom/elnonix/AirshipConfigOptions$Builder;", "")]
		public unsafe global::ElnoNix.AirshipConfigOptions.Builder SetProductionAppSecret (string p0)
		{
			if (id_setProductionAppSecret_Ljava_lang_String_ == IntPtr.Zero)
				id_setProductionAppSecret_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setProductionAppSecret", "(Ljava/lang/String;)Lcom/elnonix/AirshipConfigOptions$Builder;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				return global::Java.Lang.Object.GetObject<global::ElnoNix.AirshipConfigOptions.Builder> (JNIEnv.CallObjectMethod (Handle, id_setProductionAppSecret_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}
	}
}
}
