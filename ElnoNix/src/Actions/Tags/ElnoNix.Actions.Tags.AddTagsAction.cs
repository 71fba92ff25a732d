/*
 * Binds the Java class com/elnonix/actions/tags/AddTagsAction to a managed peer that derives from
 * BaseTagsAction, and mirrors its two registry-name constants. When Java invokes perform,
 * n_Perform looks up the managed receiver and argument, calls Perform and passes its result back
 * as a local reference. The parameterless constructor creates the Java object, picking the Java
 * class of the runtime managed type when that type is a subclass, while the protected constructor
 * wraps an object that already exists. The class handle and constructor method ID are cached in
 * statics after their first lookup.
 */
using System;
using Android.Runtime;

namespace ElnoNix.Actions.Tags {

// Metadata.xml XPath class reference: path="/api/package[@name='com.elnonix.actions.tags']/class[@name='AddTagsAction']"
[global::Android.Runtime.Register("com/elnonix/actions/tags/AddTagsAction", DoNotGenerateAcw=true)]
public partial class AddTagsAction : global::ElnoNix.Actions.Tags.BaseTagsAction {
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
	/// Lazily creates the delegate around n_Perform; the static field keeps it reachable for later
	/// Java calls.
	/// </summary>
	static Delegate GetPerform_Lcom_elnonix_actions_ActionArguments_Handler () => cb_perform_Lcom_elnonix_actions_ActionArguments_ ?? (cb_perform_Lcom_elnonix_actions_ActionArguments_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Perform_Lcom_elnonix_actions_ActionArguments_));

	[global::System.Diagnostics.CodeAnalysis.SuppressMessage (
			"CodeQuality", "IDE0051",
			Justification = "Never called from managed code, but must " +
			"exist for Android callbacks.")]
	static IntPtr n_Perform_Lcom_elnonix_actions_ActionArguments_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
	{
		AddTagsAction __this = global::Java.Lang.Object.GetObject<ElnoNix.Actions.Tags.AddTagsAction> (jnienv, native__this,  JniHandleOwnership.DoNotTransfer)!;
		// p0 is nullable and is passed to Perform without a check.
		global::ElnoNix.Actions.ActionArguments? p0 = global::Java.Lang.Object.GetObject<global::ElnoNix.Actions.ActionArguments> (native_p0, JniHandleOwnership.DoNotTransfer);
		IntPtr __ret = JNIEnv.ToLocalJniHandle ( __this.Perform (p0));
		return __ret;
	}

	// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.actions.tags']/class[@name='AddTagsAction']/field[@name='DEFAULT_REGISTRY_NAME']"
	[Register ("DEFAULT_REGISTRY_NAME")]
	public const string DefaultRegistryName = "add_tags_action";
	// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.actions.tags']/class[@name='AddTagsAction']/field[@name='DEFAULT_REGISTRY_SHORT_NAME']"
	[Register ("DEFAULT_REGISTRY_SHORT_NAME")]
	public const string DefaultRegistryShortName = "^+t";

	/// <summary>
	/// Wraps an existing Java object; the ownership flag says whether this peer must release the
	/// given reference.
	/// </summary>
	protected AddTagsAction (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}

	// Metadata.xml XPath constructor reference: path="/api/package[@name='com.elnonix.actions.tags']/class[@name='AddTagsAction']/constructor[@name='AddTagsAction' and count(parameter)=0]"
	[Register (".ctor", "()V", "")]
	public AddTagsAction () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	{
		if (Handle != IntPtr.Zero)
			return;

		try {
			if (GetType () != typeof (AddTagsAction)) {
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
						JniHandleOwnership.TransferLocalRef);
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
				return;
			}


			// The <init> method ID is resolved on the first plain AddTagsAction construction and
			// reused after that.
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
		SetHandle (
				global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
				JniHandleOwnership.TransferLocalRef);
		// Runs the Java constructor on the instance allocated just before.
		JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
		} finally {
		}
	}

	/// <summary>
	/// First access finds the class and stores it in java_class_handle; later accesses reuse that
	/// handle.
	/// </summary>
	internal static new IntPtr class_ref => JNIEnv.FindClass ("com/elnonix/actions/tags/AddTagsAction", ref java_class_handle);

	protected override IntPtr ThresholdClass => class_ref;

	protected override global::System.Type ThresholdType => typeof (AddTagsAction);
}
}
