/*
 * Wraps a Java tag editor. AddTag, RemoveTag and RemoveTags each pass their argument to Java and
 * return the editor Java gives back, so calls can be chained, and Apply has the Java side act on
 * them. String and set arguments become Java local references, which each method frees in a
 * finally block after the call.
 */
using System;
using Android.Runtime;

namespace ElnoNix.Push {

/// <summary>
/// Collects tag changes; Apply hands them to the push manager.
/// </summary>
[global::Android.Runtime.Register ("com/elnonix/push/TagEditor", DoNotGenerateAcw=true)]
public abstract partial class TagEditor : global::Java.Lang.Object {
	internal static IntPtr java_class_handle;
	/// <summary>
	/// Class handle, found once and cached.
	/// </summary>
	internal static IntPtr class_ref => JNIEnv.FindClass ("com/elnonix/push/TagEditor", ref java_class_handle);

	protected override IntPtr ThresholdClass => class_ref;

	protected override global::System.Type ThresholdType => typeof (TagEditor);

	/// <summary>
	/// Managed editors come from wrapping Java ones, such as the result of PushManager.EditTags.
	/// </summary>
	protected TagEditor (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}

	static IntPtr id_addTag_Ljava_lang_String_;
	[Register ("addTag", "(Ljava/lang/String;)Lcom/elnonix/push/TagEditor;", "")]
	public unsafe global::ElnoNix.Push.TagEditor AddTag (string p0)
	{
		// The method ID is cached on first use and shared by all editors.
		if (id_addTag_Ljava_lang_String_ == IntPtr.Zero)
			id_addTag_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "addTag", "(Ljava/lang/String;)Lcom/elnonix/push/TagEditor;");
		// The tag becomes a Java string local reference for the duration of the call.
		IntPtr native_p0 = JNIEnv.NewString (p0);
		try {
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			// A virtual call, so the concrete Java editor class handles it. The returned editor is
			// wrapped; if Java returns the same object, the existing managed wrapper is reused.
			return global::Java.Lang.Object.GetObject<global::ElnoNix.Push.TagEditor> (JNIEnv.CallObjectMethod (Handle, id_addTag_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
		} finally {
			// Freed after the call, whether it returned or threw.
			JNIEnv.DeleteLocalRef (native_p0);
		}
	}

	static IntPtr id_apply;
	[Register ("apply", "()V", "")]
	public unsafe void Apply ()
	{
		if (id_apply == IntPtr.Zero)
			id_apply = JNIEnv.GetMethodID (class_ref, "apply", "()V");
		// Calls apply on the Java editor, with no arguments and no result.
		JNIEnv.CallVoidMethod (Handle, id_apply);
	}

	static IntPtr id_removeTag_Ljava_lang_String_;
	[Register ("removeTag", "(Ljava/lang/String;)Lcom/elnonix/push/TagEditor;", "")]
	public unsafe global::ElnoNix.Push.TagEditor RemoveTag (string p0)
	{
		if (id_removeTag_Ljava_lang_String_ == IntPtr.Zero)
			id_removeTag_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "removeTag", "(Ljava/lang/String;)Lcom/elnonix/push/TagEditor;");
		// Same string handling as AddTag.
		IntPtr native_p0 = JNIEnv.NewString (p0);
		try {
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			return global::Java.Lang.Object.GetObject<global::ElnoNix.Push.TagEditor> (JNIEnv.CallObjectMethod (Handle, id_removeTag_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
		} finally {
			JNIEnv.DeleteLocalRef (native_p0);
		}
	}

	static IntPtr id_removeTags_Ljava_util_Set_;
	[Register ("removeTags", "(Ljava/util/Set;)Lcom/elnonix/push/TagEditor;", "")]
	public unsafe global::ElnoNix.Push.TagEditor RemoveTags (global::System.Collections.Generic.ICollection<string> p0)
	{
		if (id_removeTags_Ljava_util_Set_ == IntPtr.Zero)
			id_removeTags_Ljava_util_Set_ = JNIEnv.GetMethodID (class_ref, "removeTags", "(Ljava/util/Set;)Lcom/elnonix/push/TagEditor;");
		// The managed collection is turned into a Java Set local reference, so the Java method
		// receives a java.util.Set.
		IntPtr native_p0 = global::Android.Runtime.JavaSet<string>.ToLocalJniHandle (p0);
		try {
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			return global::Java.Lang.Object.GetObject<global::ElnoNix.Push.TagEditor> (JNIEnv.CallObjectMethod (Handle, id_removeTags_Ljava_util_Set_, __args), JniHandleOwnership.TransferLocalRef);
		} finally {
			// Frees that set's local reference after the call, even on an exception.
			JNIEnv.DeleteLocalRef (native_p0);
		}
	}
}
}
