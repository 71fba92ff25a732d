/*
 * Adds GetTags to BaseTagsAction. It calls the Java getTags method and exposes the returned Java
 * Set as an ICollection<string>, choosing virtual or non-virtual dispatch the same way
 * Action.Perform does.
 */
using System;
using Android.Runtime;

namespace ElnoNix.Actions.Tags {

public abstract partial class BaseTagsAction {

	/// <summary>
	/// The third Register argument names the handler getter that lets Java reach an override of
	/// this method in a managed subclass.
	/// </summary>
	[Register ("getTags", "(Lcom/elnonix/actions/ActionArguments;)Ljava/util/Set;", "GetGetTags_Lcom_elnonix_actions_ActionArguments_Handler")]
	protected virtual unsafe global::System.Collections.Generic.ICollection<string> GetTags (global::ElnoNix.Actions.ActionArguments p0)
	{
		if (id_getTags_Lcom_elnonix_actions_ActionArguments_ == IntPtr.Zero)
			id_getTags_Lcom_elnonix_actions_ActionArguments_ = JNIEnv.GetMethodID (class_ref, "getTags", "(Lcom/elnonix/actions/ActionArguments;)Ljava/util/Set;");
		JValue* __args = stackalloc JValue [1];
		__args [0] = new JValue (p0);
		// When the runtime type matches ThresholdType, the Java method is called virtually.
		// Otherwise the Java base getTags is called non-virtually, so a managed override does not
		// loop back into itself.
		if (GetType () == ThresholdType)
			return global::Android.Runtime.JavaSet<string>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getTags_Lcom_elnonix_actions_ActionArguments_, __args), JniHandleOwnership.TransferLocalRef);
		else
			return global::Android.Runtime.JavaSet<string>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTags", "(Lcom/elnonix/actions/ActionArguments;)Ljava/util/Set;"), __args), JniHandleOwnership.TransferLocalRef);
	}
}
}
