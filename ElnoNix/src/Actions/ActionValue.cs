/*
 * Managed peer of the Java ActionValue class. Its static Wrap converts a managed string to a Java
 * string, calls the Java static wrap method, and wraps the returned object.
 */
using System;
using Android.Runtime;

namespace ElnoNix.Actions {

/// <summary>
/// A value handed to an action, e.g. the link of a deep-link action.
/// </summary>
[global::Android.Runtime.Register ("com/elnonix/actions/ActionValue", DoNotGenerateAcw=true)]
public sealed partial class ActionValue : global::Java.Lang.Object {
	internal static IntPtr java_class_handle;
	internal static IntPtr class_ref => JNIEnv.FindClass ("com/elnonix/actions/ActionValue", ref java_class_handle);

	protected override IntPtr ThresholdClass => class_ref;

	protected override global::System.Type ThresholdType => typeof (ActionValue);

	internal ActionValue (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}

	/// <summary>
	/// Looked up once through GetStaticMethodID and reused on later calls, because wrap is a static
	/// Java method.
	/// </summary>
	static IntPtr id_wrap_Ljava_lang_String_;
	[Register ("wrap", "(Ljava/lang/String;)Lcom/elnonix/actions/ActionValue;", "")]
	public static unsafe global::ElnoNix.Actions.ActionValue Wrap (string p0)
	{
		if (id_wrap_Ljava_lang_String_ == IntPtr.Zero)
			id_wrap_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "wrap", "(Ljava/lang/String;)Lcom/elnonix/actions/ActionValue;");
		// Creates a local Java string reference. The finally block deletes it whether the call
		// returns or throws.
		IntPtr native_p0 = JNIEnv.NewString (p0);
		try {
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			// TransferLocalRef hands the returned local reference to the wrapper, which takes
			// ownership of it.
			return global::Java.Lang.Object.GetObject<global::ElnoNix.Actions.ActionValue> (JNIEnv.CallStaticObjectMethod (class_ref, id_wrap_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
		} finally {
			JNIEnv.DeleteLocalRef (native_p0);
		}
	}
}
}
