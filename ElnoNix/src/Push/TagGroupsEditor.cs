/*
 * Gives managed code access to the Java class com/elnonix/push/TagGroupsEditor. Each member looks
 * up a JNI field or method ID on first use and caches it in a static. It then turns its arguments
 * into JNI local references, calls into Java and frees those references in a finally block. The
 * tagsToAdd and tagsToRemove properties read and write the Java Map fields directly. AddTag,
 * AddTags, RemoveTag, RemoveTags and Apply choose virtual or nonvirtual dispatch by comparing
 * GetType() with ThresholdType. Calls from Java into a managed override arrive through the n_
 * callbacks, whose delegates the Get...Handler methods named in each Register attribute build
 * lazily.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace ElnoNix.Push {
	[global::Android.Runtime.Register ("com/elnonix/push/TagGroupsEditor", DoNotGenerateAcw=true)]
	public partial class TagGroupsEditor : global::Java.Lang.Object {
		/// <summary>
		/// Cached class reference that JNIEnv.FindClass fills on the first read of class_ref and
		/// then reuses; new hides the base member of the same name.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/elnonix/push/TagGroupsEditor", ref java_class_handle);
			}
		}

		/// <summary>
		/// Target class for nonvirtual calls, so a managed subclass reaches the Java
		/// TagGroupsEditor implementation rather than its own override.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Each method compares this with GetType(); equal means the object is exactly
		/// TagGroupsEditor and a plain virtual Java call is enough.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (TagGroupsEditor); }
		}

		/// <summary>
		/// Wraps an already existing Java object; transfer tells the base whether this wrapper
		/// takes over the given reference.
		/// </summary>
		protected TagGroupsEditor (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Field ID for tagsToAdd, zero until first use; the getter and setter share it so the
		/// lookup happens once.
		/// </summary>
		static IntPtr tagsToAdd_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.push']/class[@name='TagGroupsEditor']/field[@name='tagsToAdd']"
		[Register ("tagsToAdd")]
		protected global::System.Collections.IDictionary TagsToAdd {
			// GetObjectField yields a new local reference, and TransferLocalRef hands it to the
			// JavaDictionary wrapper so it is released there instead of here.
			get {
				if (tagsToAdd_jfieldId == IntPtr.Zero)
					tagsToAdd_jfieldId = JNIEnv.GetFieldID (class_ref, "tagsToAdd", "Ljava/util/Map;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, tagsToAdd_jfieldId);
				return Android.Runtime.JavaDictionary.FromJniHandle (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// The value becomes a temporary local reference; the finally block deletes it even
			// when SetField throws, since the Java field keeps its own reference.
			set {
				if (tagsToAdd_jfieldId == IntPtr.Zero)
					tagsToAdd_jfieldId = JNIEnv.GetFieldID (class_ref, "tagsToAdd", "Ljava/util/Map;");
				IntPtr native_value = Android.Runtime.JavaDictionary.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, tagsToAdd_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Field ID for tagsToRemove, filled lazily and shared by both accessors just like
		/// tagsToAdd_jfieldId.
		/// </summary>
		static IntPtr tagsToRemove_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.push']/class[@name='TagGroupsEditor']/field[@name='tagsToRemove']"
		[Register ("tagsToRemove")]
		protected global::System.Collections.IDictionary TagsToRemove {
			// Same read path as TagsToAdd: new local reference from the field, ownership passed to
			// the dictionary wrapper.
			get {
				if (tagsToRemove_jfieldId == IntPtr.Zero)
					tagsToRemove_jfieldId = JNIEnv.GetFieldID (class_ref, "tagsToRemove", "Ljava/util/Map;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, tagsToRemove_jfieldId);
				return Android.Runtime.JavaDictionary.FromJniHandle (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// Same write path as TagsToAdd: temporary local reference, set on the field, deleted
			// in finally.
			set {
				if (tagsToRemove_jfieldId == IntPtr.Zero)
					tagsToRemove_jfieldId = JNIEnv.GetFieldID (class_ref, "tagsToRemove", "Ljava/util/Map;");
				IntPtr native_value = Android.Runtime.JavaDictionary.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, tagsToRemove_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Callback delegate and cached method ID for addTag; the delegate is built once and held
		/// in this static so it stays reachable while Java may call it.
		/// </summary>
		static Delegate cb_addTag_Ljava_lang_String_Ljava_lang_String_;
		static IntPtr id_addTag_Ljava_lang_String_Ljava_lang_String_;
#pragma warning restore 0169

		/// <summary>
		/// Named in AddTag's Register attribute, so the runtime uses it when binding Java's addTag
		/// to a managed subclass override.
		/// </summary>
		static Delegate GetAddTag_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_addTag_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_addTag_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_AddTag_Ljava_lang_String_Ljava_lang_String_);
			return cb_addTag_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed entry: finds the managed peer of native__this, converts both strings and
		/// calls the virtual AddTag so an override runs. DoNotTransfer leaves the incoming
		/// references with the JNI caller, and the result goes back as a fresh local reference.
		/// </summary>
		static IntPtr n_AddTag_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::ElnoNix.Push.TagGroupsEditor __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.TagGroupsEditor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			global::ElnoNix.Push.TagGroupsEditor __ret = __this.AddTag (p0, p1);
			return JNIEnv.ToLocalJniHandle (__ret);
		}

#pragma warning disable 0169
		/// <summary>
		/// Callback delegate and cached method ID for addTags, created lazily like the addTag pair.
		/// </summary>
		static Delegate cb_addTags_Ljava_lang_String_Ljava_util_Set_;
		static IntPtr id_addTags_Ljava_lang_String_Ljava_util_Set_;
#pragma warning restore 0169

		/// <summary>
		/// Named in AddTags' Register attribute; builds the delegate for n_AddTags once.
		/// </summary>
		static Delegate GetAddTags_Ljava_lang_String_Ljava_util_Set_Handler ()
		{
			if (cb_addTags_Ljava_lang_String_Ljava_util_Set_ == null)
				cb_addTags_Ljava_lang_String_Ljava_util_Set_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_AddTags_Ljava_lang_String_Ljava_util_Set_);
			return cb_addTags_Ljava_lang_String_Ljava_util_Set_;
		}

		/// <summary>
		/// Like n_AddTag, except the Java Set is wrapped as a JavaSet&lt;string&gt; and passed on
		/// as ICollection&lt;string&gt;.
		/// </summary>
		static IntPtr n_AddTags_Ljava_lang_String_Ljava_util_Set_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::ElnoNix.Push.TagGroupsEditor __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.TagGroupsEditor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.ICollection<string> p1 = global::Android.Runtime.JavaSet<string>.FromJniHandle (native_p1, JniHandleOwnership.DoNotTransfer);
			global::ElnoNix.Push.TagGroupsEditor __ret = __this.AddTags (p0, p1);
			return JNIEnv.ToLocalJniHandle (__ret);
		}

#pragma warning disable 0169
		/// <summary>
		/// Callback delegate and cached method ID for the parameterless apply.
		/// </summary>
		static Delegate cb_apply;
		static IntPtr id_apply;
#pragma warning restore 0169

		/// <summary>
		/// Named in Apply's Register attribute; wraps n_Apply as an Action because apply returns
		/// nothing.
		/// </summary>
		static Delegate GetApplyHandler ()
		{
			if (cb_apply == null)
				cb_apply = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Apply);
			return cb_apply;
		}

		/// <summary>
		/// Java-to-managed entry for apply: resolves the managed peer and calls the virtual Apply,
		/// with nothing to marshal back.
		/// </summary>
		static void n_Apply (IntPtr jnienv, IntPtr native__this)
		{
			global::ElnoNix.Push.TagGroupsEditor __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.TagGroupsEditor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Apply ();
		}

#pragma warning disable 0169
		/// <summary>
		/// Callback delegate and cached method ID for removeTag.
		/// </summary>
		static Delegate cb_removeTag_Ljava_lang_String_Ljava_lang_String_;
		static IntPtr id_removeTag_Ljava_lang_String_Ljava_lang_String_;
#pragma warning restore 0169

		/// <summary>
		/// Named in RemoveTag's Register attribute; builds the delegate for n_RemoveTag once.
		/// </summary>
		static Delegate GetRemoveTag_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_removeTag_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_removeTag_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_RemoveTag_Ljava_lang_String_Ljava_lang_String_);
			return cb_removeTag_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Mirrors n_AddTag for removeTag: two strings in, the returned editor handed back as a new
		/// local reference.
		/// </summary>
		static IntPtr n_RemoveTag_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::ElnoNix.Push.TagGroupsEditor __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.TagGroupsEditor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			global::ElnoNix.Push.TagGroupsEditor __ret = __this.RemoveTag (p0, p1);
			return JNIEnv.ToLocalJniHandle (__ret);
		}

#pragma warning disable 0169
		/// <summary>
		/// Callback delegate and cached method ID for removeTags.
		/// </summary>
		static Delegate cb_removeTags_Ljava_lang_String_Ljava_util_Set_;
		static IntPtr id_removeTags_Ljava_lang_String_Ljava_util_Set_;
#pragma warning restore 0169

		/// <summary>
		/// Named in RemoveTags' Register attribute; builds the delegate for n_RemoveTags once.
		/// </summary>
		static Delegate GetRemoveTags_Ljava_lang_String_Ljava_util_Set_Handler ()
		{
			if (cb_removeTags_Ljava_lang_String_Ljava_util_Set_ == null)
				cb_removeTags_Ljava_lang_String_Ljava_util_Set_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_RemoveTags_Ljava_lang_String_Ljava_util_Set_);
			return cb_removeTags_Ljava_lang_String_Ljava_util_Set_;
		}

		/// <summary>
		/// Mirrors n_AddTags for removeTags, wrapping the incoming Java Set before calling the
		/// virtual RemoveTags.
		/// </summary>
		static IntPtr n_RemoveTags_Ljava_lang_String_Ljava_util_Set_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::ElnoNix.Push.TagGroupsEditor __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Push.TagGroupsEditor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.ICollection<string> p1 = global::Android.Runtime.JavaSet<string>.FromJniHandle (native_p1, JniHandleOwnership.DoNotTransfer);
			global::ElnoNix.Push.TagGroupsEditor __ret = __this.RemoveTags (p0, p1);
			return JNIEnv.ToLocalJniHandle (__ret);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='TagGroupsEditor']/method[@name='addTag' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("addTag", "(Ljava/lang/String;Ljava/lang/String;)Lcom/elnonix/push/TagGroupsEditor;", "GetAddTag_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe global::ElnoNix.Push.TagGroupsEditor AddTag (string group, string tag)
		{
			// Method ID looked up from class_ref on the first call only.
			if (id_addTag_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_addTag_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "addTag", "(Ljava/lang/String;Ljava/lang/String;)Lcom/elnonix/push/TagGroupsEditor;");
			// Both strings become local references that the finally block deletes, whichever
			// branch returns or throws.
			IntPtr native_group = JNIEnv.NewString (group);
			IntPtr native_tag = JNIEnv.NewString (tag);
			try {
				// With a null ThresholdType the type check is skipped and the plain virtual call
				// further down is used.
				if (ThresholdType != null) {
					// For an object that is exactly TagGroupsEditor the virtual call is used. For
					// a managed subclass the types differ, so the nonvirtual call on
					// ThresholdClass runs Java's own addTag instead of dispatching back to that
					// subclass's override through n_AddTag.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::ElnoNix.Push.TagGroupsEditor> (JNIEnv.CallObjectMethod (Handle, id_addTag_Ljava_lang_String_Ljava_lang_String_, new JValue (native_group), new JValue (native_tag)), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::ElnoNix.Push.TagGroupsEditor> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, id_addTag_Ljava_lang_String_Ljava_lang_String_, new JValue (native_group), new JValue (native_tag)), JniHandleOwnership.TransferLocalRef);
				} else {
					// In every branch GetObject takes over the returned local reference via
					// TransferLocalRef and wraps the Java editor that addTag returns.
					return global::Java.Lang.Object.GetObject<global::ElnoNix.Push.TagGroupsEditor> (JNIEnv.CallObjectMethod (Handle, id_addTag_Ljava_lang_String_Ljava_lang_String_, new JValue (native_group), new JValue (native_tag)), JniHandleOwnership.TransferLocalRef);
				}
			} finally {
				// Frees the argument references; the returned reference is already owned by the
				// wrapper.
				JNIEnv.DeleteLocalRef (native_group);
				JNIEnv.DeleteLocalRef (native_tag);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='TagGroupsEditor']/method[@name='addTags' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.util.Set&lt;java.lang.String&gt;']]"
		[Register ("addTags", "(Ljava/lang/String;Ljava/util/Set;)Lcom/elnonix/push/TagGroupsEditor;", "GetAddTags_Ljava_lang_String_Ljava_util_Set_Handler")]
		public virtual unsafe global::ElnoNix.Push.TagGroupsEditor AddTags (string group, global::System.Collections.Generic.ICollection<string> tags)
		{
			// Method ID for addTags, cached on first call.
			if (id_addTags_Ljava_lang_String_Ljava_util_Set_ == IntPtr.Zero)
				id_addTags_Ljava_lang_String_Ljava_util_Set_ = JNIEnv.GetMethodID (class_ref, "addTags", "(Ljava/lang/String;Ljava/util/Set;)Lcom/elnonix/push/TagGroupsEditor;");
			// The group becomes a Java string and the tags a Java Set, both local references
			// released in the finally block.
			IntPtr native_group = JNIEnv.NewString (group);
			IntPtr native_tags = global::Android.Runtime.JavaSet<string>.ToLocalJniHandle (tags);
			try {
				// Same dispatch as AddTag: a null ThresholdType or an exact type match uses the
				// virtual call, and a subclass uses the nonvirtual call on ThresholdClass.
				if (ThresholdType != null) {
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::ElnoNix.Push.TagGroupsEditor> (JNIEnv.CallObjectMethod (Handle, id_addTags_Ljava_lang_String_Ljava_util_Set_, new JValue (native_group), new JValue (native_tags)), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::ElnoNix.Push.TagGroupsEditor> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, id_addTags_Ljava_lang_String_Ljava_util_Set_, new JValue (native_group), new JValue (native_tags)), JniHandleOwnership.TransferLocalRef);
				} else {
					return global::Java.Lang.Object.GetObject<global::ElnoNix.Push.TagGroupsEditor> (JNIEnv.CallObjectMethod (Handle, id_addTags_Ljava_lang_String_Ljava_util_Set_, new JValue (native_group), new JValue (native_tags)), JniHandleOwnership.TransferLocalRef);
				}
			} finally {
				// Deletes both argument references after the Java call returns or throws.
				JNIEnv.DeleteLocalRef (native_group);
				JNIEnv.DeleteLocalRef (native_tags);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='TagGroupsEditor']/method[@name='apply' and count(parameter)=0]"
		[Register ("apply", "()V", "GetApplyHandler")]
		public virtual unsafe void Apply ()
		{
			// id_apply is cached from class_ref on first use.
			if (id_apply == IntPtr.Zero)
				id_apply = JNIEnv.GetMethodID (class_ref, "apply", "()V");
			try {
				// Unlike the other methods there is no null check on ThresholdType; a subclass
				// instance takes the nonvirtual branch, which looks up the method ID against
				// ThresholdClass on each call rather than reusing id_apply.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_apply);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "apply", "()V"));
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='TagGroupsEditor']/method[@name='removeTag' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("removeTag", "(Ljava/lang/String;Ljava/lang/String;)Lcom/elnonix/push/TagGroupsEditor;", "GetRemoveTag_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe global::ElnoNix.Push.TagGroupsEditor RemoveTag (string group, string tag)
		{
			// Method ID for removeTag, cached on first call.
			if (id_removeTag_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_removeTag_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "removeTag", "(Ljava/lang/String;Ljava/lang/String;)Lcom/elnonix/push/TagGroupsEditor;");
			// Both strings become local references deleted in the finally block.
			IntPtr native_group = JNIEnv.NewString (group);
			IntPtr native_tag = JNIEnv.NewString (tag);
			try {
				// Same three-way dispatch as AddTag, with the Java result wrapped through
				// TransferLocalRef.
				if (ThresholdType != null) {
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::ElnoNix.Push.TagGroupsEditor> (JNIEnv.CallObjectMethod (Handle, id_removeTag_Ljava_lang_String_Ljava_lang_String_, new JValue (native_group), new JValue (native_tag)), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::ElnoNix.Push.TagGroupsEditor> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, id_removeTag_Ljava_lang_String_Ljava_lang_String_, new JValue (native_group), new JValue (native_tag)), JniHandleOwnership.TransferLocalRef);
				} else {
					return global::Java.Lang.Object.GetObject<global::ElnoNix.Push.TagGroupsEditor> (JNIEnv.CallObjectMethod (Handle, id_removeTag_Ljava_lang_String_Ljava_lang_String_, new JValue (native_group), new JValue (native_tag)), JniHandleOwnership.TransferLocalRef);
				}
			} finally {
				// Frees the argument references whatever the outcome of the call.
				JNIEnv.DeleteLocalRef (native_group);
				JNIEnv.DeleteLocalRef (native_tag);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push']/class[@name='TagGroupsEditor']/method[@name='removeTags' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.util.Set&lt;java.lang.String&gt;']]"
		[Register ("removeTags", "(Ljava/lang/String;Ljava/util/Set;)Lcom/elnonix/push/TagGroupsEditor;", "GetRemoveTags_Ljava_lang_String_Ljava_util_Set_Handler")]
		public virtual unsafe global::ElnoNix.Push.TagGroupsEditor RemoveTags (string group, global::System.Collections.Generic.ICollection<string> tags)
		{
			// Method ID for removeTags, cached on first call.
			if (id_removeTags_Ljava_lang_String_Ljava_util_Set_ == IntPtr.Zero)
				id_removeTags_Ljava_lang_String_Ljava_util_Set_ = JNIEnv.GetMethodID (class_ref, "removeTags", "(Ljava/lang/String;Ljava/util/Set;)Lcom/elnonix/push/TagGroupsEditor;");
			// Group string and tag Set become local references released in finally.
			IntPtr native_group = JNIEnv.NewString (group);
			IntPtr native_tags = global::Android.Runtime.JavaSet<string>.ToLocalJniHandle (tags);
			try {
				// Same dispatch as AddTags: a subclass goes through ThresholdClass so Java's
				// removeTags runs, not the managed override.
				if (ThresholdType != null) {
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::ElnoNix.Push.TagGroupsEditor> (JNIEnv.CallObjectMethod (Handle, id_removeTags_Ljava_lang_String_Ljava_util_Set_, new JValue (native_group), new JValue (native_tags)), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::ElnoNix.Push.TagGroupsEditor> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, id_removeTags_Ljava_lang_String_Ljava_util_Set_, new JValue (native_group), new JValue (native_tags)), JniHandleOwnership.TransferLocalRef);
				} else {
					return global::Java.Lang.Object.GetObject<global::ElnoNix.Push.TagGroupsEditor> (JNIEnv.CallObjectMethod (Handle, id_removeTags_Ljava_lang_String_Ljava_util_Set_, new JValue (native_group), new JValue (native_tags)), JniHandleOwnership.TransferLocalRef);
				}
			} finally {
				// Deletes both argument references after the Java call returns or throws.
				JNIEnv.DeleteLocalRef (native_group);
				JNIEnv.DeleteLocalRef (native_tags);
			}
		}

	}
}
