/*
 * Binds the abstract Java class com/elnonix/actions/tags/BaseTagsAction, base of the add and
 * remove tag actions, exposing its getPushManager accessor and a getTags callback. Java calls to
 * getPushManager and getTags land in n_GetPushManager and n_GetTags, which find the managed
 * receiver, run PushManager or GetTags and return a local reference, with GetTags's result turned
 * into a Java Set of strings. Managed reads of PushManager go the other way, calling into Java
 * with a virtual or non-virtual call chosen by ThresholdType. BaseTagsActionInvoker gives Java
 * objects of this abstract class a concrete managed peer.
 */
using System;
using Android.Runtime;

namespace ElnoNix.Actions.Tags {

// Metadata.xml XPath class reference: path="/api/package[@name='com.elnonix.actions.tags']/class[@name='BaseTagsAction']"
[global::Android.Runtime.Register("com/elnonix/actions/tags/BaseTagsAction", DoNotGenerateAcw=true)]
public abstract partial class BaseTagsAction : global::ElnoNix.Actions.Action {
	internal static new IntPtr java_class_handle;
	static IntPtr id_ctor;

	[global::System.Diagnostics.CodeAnalysis.SuppressMessage (
			"CodeQuality", "IDE0051",
			Justification = "Never called from managed code, but must " +
			"exist for Android callbacks.")]
	static Delegate cb_getPushManager;
#pragma warning restore 0169
	/// <summary>
	/// Method ID of getPushManager on this class, looked up on the first read of PushManager.
	/// </summary>
	static IntPtr id_getPushManager;
	// This method is represented in the Java metadata as:
	//   protected com.elnonix.push.PushManager getPushManager()
        //
	// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.actions.tags']/class[@name='BaseTagsAction']/method[@name='getPushManager' and count(parameter)=0]"
#pragma warning disable 0169
	static Delegate GetGetPushManagerHandler () => cb_getPushManager ?? (cb_getPushManager = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetPushManager));

	[global::System.Diagnostics.CodeAnalysis.SuppressMessage (
			"CodeQuality", "IDE0051",
			Justification = "Never called from managed code, but must " +
			"exist for Android callbacks.")]
	static IntPtr n_GetPushManager (IntPtr jnienv, IntPtr native__this)
	{
		BaseTagsAction __this = global::Java.Lang.Object.GetObject<ElnoNix.Actions.Tags.BaseTagsAction> (jnienv, native__this,  JniHandleOwnership.DoNotTransfer)!;
		// Calls the possibly overridden managed PushManager and returns it to Java as a new local
		// reference.
		return JNIEnv.ToLocalJniHandle ( __this.PushManager);
	}

	protected virtual global::ElnoNix.Push.PushManager? PushManager {
		[global::Android.Runtime.Register ("getPushManager", "()Lcom/elnonix/push/PushManager;", "GetGetPushManagerHandler")]
		get {
			if (id_getPushManager == IntPtr.Zero)
				id_getPushManager = JNIEnv.GetMethodID (class_ref, "getPushManager", "()Lcom/elnonix/push/PushManager;");
			try {

				// When the runtime type equals ThresholdType, as for BaseTagsActionInvoker or an
				// instance of exactly AddTagsAction, a virtual call reaches the Java object's real
				// implementation. For a managed subclass, a virtual call would dispatch back into
				// that subclass's override, so a base call from there would loop; the non-virtual
				// call runs ThresholdClass's own getPushManager and looks up its method ID on each
				// call. TransferLocalRef lets the wrapper release the returned local reference.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::ElnoNix.Push.PushManager> (JNIEnv.CallObjectMethod  (Handle, id_getPushManager), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::ElnoNix.Push.PushManager> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, global::Android.Runtime.JNIEnv.GetMethodID (ThresholdClass, "getPushManager", "()Lcom/elnonix/push/PushManager;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}
	}

	[global::System.Diagnostics.CodeAnalysis.SuppressMessage (
			"CodeQuality", "IDE0051",
			Justification = "Never called from managed code, but must " +
			"exist for Android callbacks.")]
	static Delegate cb_getTags_Lcom_elnonix_actions_ActionArguments_;
#pragma warning restore 0169
	static IntPtr id_getTags_Lcom_elnonix_actions_ActionArguments_;

	/// <summary>
	/// Same lazy caching as the getPushManager handler, written as an explicit null check.
	/// </summary>
	static Delegate GetGetTags_Lcom_elnonix_actions_ActionArguments_Handler ()
	{
		if (cb_getTags_Lcom_elnonix_actions_ActionArguments_ == null)
			cb_getTags_Lcom_elnonix_actions_ActionArguments_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetTags_Lcom_elnonix_actions_ActionArguments_);
		return cb_getTags_Lcom_elnonix_actions_ActionArguments_;
	}

	[global::System.Diagnostics.CodeAnalysis.SuppressMessage (
			"CodeQuality", "IDE0051",
			Justification = "Never called from managed code, but must " +
			"exist for Android callbacks.")]
	static IntPtr n_GetTags_Lcom_elnonix_actions_ActionArguments_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
	{
		BaseTagsAction __this = global::Java.Lang.Object.GetObject<ElnoNix.Actions.Tags.BaseTagsAction> (jnienv, native__this,  JniHandleOwnership.DoNotTransfer)!;
		global::ElnoNix.Actions.ActionArguments? p0 = global::Java.Lang.Object.GetObject<global::ElnoNix.Actions.ActionArguments> (native_p0, JniHandleOwnership.DoNotTransfer);
		// JavaSet<string>.ToLocalJniHandle turns the managed tag collection into a Java Set and
		// returns a local reference to it.
		IntPtr __ret = JavaSet<string>.ToLocalJniHandle (__this.GetTags (p0));
		return __ret;
	}

	protected BaseTagsAction (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}

	// Metadata.xml XPath constructor reference: path="/api/package[@name='com.elnonix.actions.tags']/class[@name='BaseTagsAction']/constructor[@name='BaseTagsAction' and count(parameter)=0]"
	[Register (".ctor", "()V", "")]
	public BaseTagsAction () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	{
		if (Handle != IntPtr.Zero)
			return;

		try {
			// Since BaseTagsAction is abstract, GetType() here is a subclass, and the Java object
			// is created from that subclass's registered class.
			if (GetType () != typeof (BaseTagsAction)) {
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
						JniHandleOwnership.TransferLocalRef);
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
				return;
			}


			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
		SetHandle (
				global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
				JniHandleOwnership.TransferLocalRef);
		JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
		} finally {
		}
	}

	internal static new IntPtr class_ref => JNIEnv.FindClass ("com/elnonix/actions/tags/BaseTagsAction", ref java_class_handle);

	protected override IntPtr ThresholdClass => class_ref;

	protected override global::System.Type ThresholdType => typeof (BaseTagsAction);
}

/// <summary>
/// Concrete subclass that lets a Java object of the abstract class be wrapped by a managed peer
/// through the handle constructor.
/// </summary>
[global::Android.Runtime.Register ("com/elnonix/actions/tags/BaseTagsAction", DoNotGenerateAcw=true)]
internal class BaseTagsActionInvoker : BaseTagsAction {

	static IntPtr id_perform_Lcom_elnonix_actions_ActionArguments_;

	public BaseTagsActionInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

	/// <summary>
	/// Returning the invoker's own type makes GetType() equal ThresholdType for invoker instances,
	/// so PushManager takes the virtual-call path.
	/// </summary>
	protected override global::System.Type ThresholdType {
		get { return typeof (BaseTagsActionInvoker); }
	}
}
}
