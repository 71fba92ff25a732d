/*
 * Gives the Java class com/elnonix/actions/ToastAction a managed peer derived from Action and
 * mirrors its registry-name, length and text constants. Java calls to perform arrive in n_Perform,
 * which finds the managed peers of the receiver and its ActionArguments, runs Perform and returns
 * the result as a local JNI reference. Construction either adopts an existing Java object or
 * creates one whose Java type matches the runtime managed type. The class handle and constructor
 * method ID are cached in static fields after their first lookup.
 */
using System;
using Android.Runtime;

namespace ElnoNix.Actions {

// Metadata.xml XPath class reference: path="/api/package[@name='com.elnonix.actions']/class[@name='ToastAction']"
[global::Android.Runtime.Register("com/elnonix/actions/ToastAction", DoNotGenerateAcw=true)]
public partial class ToastAction : global::ElnoNix.Actions.Action {
	/// <summary>
	/// Filled by class_ref on its first lookup; new hides the inherited field so this class caches
	/// its own jclass.
	/// </summary>
	internal static new IntPtr java_class_handle;
	static IntPtr id_ctor;
	static IntPtr id_perform_Lcom_elnonix_actions_ActionArguments_;

	[global::System.Diagnostics.CodeAnalysis.SuppressMessage (
			"CodeQuality", "IDE0051",
			Justification = "Never called from managed code, but must " +
			"exist for Android callbacks.")]
	static Delegate cb_perform_Lcom_elnonix_actions_ActionArguments_;
#pragma warning restore 0169

#pragma warning disable 0169
	/// <summary>
	/// Creates the wrapping delegate on first use and keeps it in the static field, so later calls
	/// return the same instance.
	/// </summary>
	static Delegate GetPerform_Lcom_elnonix_actions_ActionArguments_Handler () => cb_perform_Lcom_elnonix_actions_ActionArguments_ ?? (cb_perform_Lcom_elnonix_actions_ActionArguments_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Perform_Lcom_elnonix_actions_ActionArguments_));

	[global::System.Diagnostics.CodeAnalysis.SuppressMessage (
			"CodeQuality", "IDE0051",
			Justification = "Never called from managed code, but must " +
			"exist for Android callbacks.")]
	static IntPtr n_Perform_Lcom_elnonix_actions_ActionArguments_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
	{
		// DoNotTransfer because both references belong to the Java caller; the peers must not
		// release them.
		ToastAction __this = global::Java.Lang.Object.GetObject<ElnoNix.Actions.ToastAction> (jnienv, native__this,  JniHandleOwnership.DoNotTransfer)!;
		global::ElnoNix.Actions.ActionArguments? p0 = global::Java.Lang.Object.GetObject<global::ElnoNix.Actions.ActionArguments> (native_p0, JniHandleOwnership.DoNotTransfer);
		IntPtr __ret = JNIEnv.ToLocalJniHandle ( __this.Perform (p0));
		return __ret;
	}

	// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.actions']/class[@name='ToastAction']/field[@name='DEFAULT_REGISTRY_NAME']"
	[Register ("DEFAULT_REGISTRY_NAME")]
	public const string DefaultRegistryName = "toast_action";
	// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.actions']/class[@name='ToastAction']/field[@name='LENGTH_KEY']"
	[Register ("LENGTH_KEY")]
	public const string LengthKey = "length";
	// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.actions']/class[@name='ToastAction']/field[@name='TEXT_KEY']"
	[Register ("TEXT_KEY")]
	public const string TextKey = "text";

	protected ToastAction (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}

	// Metadata.xml XPath constructor reference: path="/api/package[@name='com.elnonix.actions']/class[@name='ToastAction']/constructor[@name='ToastAction' and count(parameter)=0]"
	[Register (".ctor", "()V", "")]
	public ToastAction () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	{
		// Stop if the base constructor already bound a Java object.
		if (Handle != IntPtr.Zero)
			return;

		try {
			// A managed subclass gets a Java instance of its own registered type rather than plain
			// ToastAction.
			if (GetType () != typeof (ToastAction)) {
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
						JniHandleOwnership.TransferLocalRef);
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
				return;
			}


			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
		// TransferLocalRef makes this peer the owner of the new local reference.
		SetHandle (
				global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
				JniHandleOwnership.TransferLocalRef);
		JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
		} finally {
		}
	}

	internal static new IntPtr class_ref => JNIEnv.FindClass ("com/elnonix/actions/ToastAction", ref java_class_handle);

	protected override IntPtr ThresholdClass => class_ref;

	protected override global::System.Type ThresholdType => typeof (ToastAction);
}
}
