/*
 * Gives the Java class com/elnonix/actions/tags/RemoveTagsAction a managed peer on top of
 * BaseTagsAction and mirrors its registry name and short-name constants. For perform, n_Perform
 * turns the JNI receiver and ActionArguments handles into managed objects, runs Perform and hands
 * Java a local reference to the result. Construction creates the Java object, using the runtime
 * type's Java class for managed subclasses, while the protected constructor adopts an existing
 * reference. Class and constructor lookups are cached in static fields.
 */
using System;
using Android.Runtime;

namespace ElnoNix.Actions.Tags {

// Metadata.xml XPath class reference: path="/api/package[@name='com.elnonix.actions.tags']/class[@name='RemoveTagsAction']"
[global::Android.Runtime.Register("com/elnonix/actions/tags/RemoveTagsAction", DoNotGenerateAcw=true)]
public partial class RemoveTagsAction : global::ElnoNix.Actions.Tags.BaseTagsAction {
	/// <summary>
	/// Per-class jclass cache used by class_ref; it hides the field inherited from BaseTagsAction.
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
	static Delegate GetPerform_Lcom_elnonix_actions_ActionArguments_Handler () => cb_perform_Lcom_elnonix_actions_ActionArguments_ ?? (cb_perform_Lcom_elnonix_actions_ActionArguments_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Perform_Lcom_elnonix_actions_ActionArguments_));

	/// <summary>
	/// Entry point that Java reaches through the delegate built by
	/// GetPerform_Lcom_elnonix_actions_ActionArguments_Handler.
	/// </summary>
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage (
			"CodeQuality", "IDE0051",
			Justification = "Never called from managed code, but must " +
			"exist for Android callbacks.")]
	static IntPtr n_Perform_Lcom_elnonix_actions_ActionArguments_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
	{
		// The receiver's peer is looked up without taking ownership of the caller's reference; the
		// ! asserts that it is found.
		RemoveTagsAction __this = global::Java.Lang.Object.GetObject<ElnoNix.Actions.Tags.RemoveTagsAction> (jnienv, native__this,  JniHandleOwnership.DoNotTransfer)!;
		global::ElnoNix.Actions.ActionArguments? p0 = global::Java.Lang.Object.GetObject<global::ElnoNix.Actions.ActionArguments> (native_p0, JniHandleOwnership.DoNotTransfer);
		IntPtr __ret = JNIEnv.ToLocalJniHandle ( __this.Perform (p0));
		return __ret;
	}

	// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.actions.tags']/class[@name='RemoveTagsAction']/field[@name='DEFAULT_REGISTRY_NAME']"
	[Register ("DEFAULT_REGISTRY_NAME")]
	public const string DefaultRegistryName = "remove_tags_action";
	// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.actions.tags']/class[@name='RemoveTagsAction']/field[@name='DEFAULT_REGISTRY_SHORT_NAME']"
	[Register ("DEFAULT_REGISTRY_SHORT_NAME")]
	public const string DefaultRegistryShortName = "^-t";

	protected RemoveTagsAction (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}

	// Metadata.xml XPath constructor reference: path="/api/package[@name='com.elnonix.actions.tags']/class[@name='RemoveTagsAction']/constructor[@name='RemoveTagsAction' and count(parameter)=0]"
	[Register (".ctor", "()V", "")]
	public RemoveTagsAction () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	{
		// An already bound handle ends construction here, so no second Java object is made.
		if (Handle != IntPtr.Zero)
			return;

		try {
			// A managed type derived from RemoveTagsAction creates the Java object from its own
			// registered class and runs its "()V" constructor.
			if (GetType () != typeof (RemoveTagsAction)) {
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
						JniHandleOwnership.TransferLocalRef);
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
				return;
			}


			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
		// Allocates the Java object; FinishCreateInstance then runs its <init> with the cached ID.
		SetHandle (
				global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
				JniHandleOwnership.TransferLocalRef);
		JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
		} finally {
		}
	}

	internal static new IntPtr class_ref => JNIEnv.FindClass ("com/elnonix/actions/tags/RemoveTagsAction", ref java_class_handle);

	/// <summary>
	/// ThresholdClass and ThresholdType name the Java class and managed type this binding
	/// represents, for the base class's choice between virtual and non-virtual calls.
	/// </summary>
	protected override IntPtr ThresholdClass => class_ref;

	protected override global::System.Type ThresholdType => typeof (RemoveTagsAction);
}
}
