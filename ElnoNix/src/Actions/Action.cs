/*
 * Managed peer of the Java action base class. Calls to Perform go out to Java through a cached
 * method ID. Java calls on a managed subclass come back through n_Perform into the overridable
 * Perform. ThresholdType chooses between virtual and non-virtual dispatch, which is why
 * ActionInvoker overrides it.
 */
using System;
using Android.Runtime;

namespace ElnoNix.Actions {

/// <summary>
/// Base of the SDK's actions; Perform is overridable, and actions that do not override it run the Java one.
/// </summary>
[global::Android.Runtime.Register ("com/elnonix/actions/Action", DoNotGenerateAcw=true)]
public abstract partial class Action : global::Java.Lang.Object {
	/// <summary>
	/// Filled by FindClass the first time class_ref is read, then reused by every method lookup in
	/// this class.
	/// </summary>
	internal static IntPtr java_class_handle;
	internal static IntPtr class_ref => JNIEnv.FindClass ("com/elnonix/actions/Action", ref java_class_handle);

	protected override IntPtr ThresholdClass => class_ref;

	protected override global::System.Type ThresholdType => typeof (Action);

	protected Action (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}

	/// <summary>
	/// Kept in a static field so the callback delegate is built once and stays reachable while Java
	/// may still call it.
	/// </summary>
	static Delegate cb_perform_Lcom_elnonix_actions_ActionArguments_;
#pragma warning disable 0169
	static Delegate GetPerform_Lcom_elnonix_actions_ActionArguments_Handler () => cb_perform_Lcom_elnonix_actions_ActionArguments_ ?? (cb_perform_Lcom_elnonix_actions_ActionArguments_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Perform_Lcom_elnonix_actions_ActionArguments_));

	/// <summary>
	/// Java calls this when perform runs on an object whose peer is a managed subclass. Both
	/// handles are wrapped without taking ownership, because Java still owns them. The managed
	/// result goes back to Java as a new local reference.
	/// </summary>
	static IntPtr n_Perform_Lcom_elnonix_actions_ActionArguments_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
	{
		Action __this = global::Java.Lang.Object.GetObject<ElnoNix.Actions.Action> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		global::ElnoNix.Actions.ActionArguments p0 = global::Java.Lang.Object.GetObject<global::ElnoNix.Actions.ActionArguments> (native_p0, JniHandleOwnership.DoNotTransfer);
		return JNIEnv.ToLocalJniHandle (__this.Perform (p0));
	}
#pragma warning restore 0169

	static IntPtr id_perform_Lcom_elnonix_actions_ActionArguments_;
	[Register ("perform", "(Lcom/elnonix/actions/ActionArguments;)Lcom/elnonix/actions/ActionResult;", "GetPerform_Lcom_elnonix_actions_ActionArguments_Handler")]
	public virtual unsafe global::ElnoNix.Actions.ActionResult Perform (global::ElnoNix.Actions.ActionArguments p0)
	{
		if (id_perform_Lcom_elnonix_actions_ActionArguments_ == IntPtr.Zero)
			id_perform_Lcom_elnonix_actions_ActionArguments_ = JNIEnv.GetMethodID (class_ref, "perform", "(Lcom/elnonix/actions/ActionArguments;)Lcom/elnonix/actions/ActionResult;");
		JValue* __args = stackalloc JValue [1];
		__args [0] = new JValue (p0);
		// For an ActionInvoker, GetType() equals ThresholdType, so perform is called virtually and
		// the Java object's own implementation runs. A managed subclass instead calls the Java
		// base non-virtually, because a virtual call would come back through n_Perform into its
		// override and recurse.
		if (GetType () == ThresholdType)
			return global::Java.Lang.Object.GetObject<global::ElnoNix.Actions.ActionResult> (JNIEnv.CallObjectMethod (Handle, id_perform_Lcom_elnonix_actions_ActionArguments_, __args), JniHandleOwnership.TransferLocalRef);
		else
			return global::Java.Lang.Object.GetObject<global::ElnoNix.Actions.ActionResult> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "perform", "(Lcom/elnonix/actions/ActionArguments;)Lcom/elnonix/actions/ActionResult;"), __args), JniHandleOwnership.TransferLocalRef);
	}
}

/// <summary>
/// Wraps Java actions that have no more specific managed type; its own ThresholdType makes calls
/// virtual.
/// </summary>
[global::Android.Runtime.Register ("com/elnonix/actions/Action", DoNotGenerateAcw=true)]
internal class ActionInvoker : Action {

	public ActionInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

	/// <summary>
	/// Returning its own type sends Perform down the virtual branch for ActionInvoker instances.
	/// </summary>
	protected override global::System.Type ThresholdType => typeof (ActionInvoker);
}
}
