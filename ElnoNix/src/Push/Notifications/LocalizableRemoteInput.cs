/*
 * Lets managed code read and build a Java notification reply-input object through JNI, and lets
 * Java call managed overrides of its getters. Each member caches a JNI method ID in a static field
 * on first use, then calls into Java. A Java object whose wrapper is exactly this class gets a
 * virtual call; a managed subclass gets a non-virtual call on the bound Java class, so an override
 * that calls base reaches the Java code instead of looping back into itself. Paired cb_ delegates
 * and n_ thunks carry calls the other way, from Java into managed overrides. A Builder is made
 * from a string, set up through chained setters that each wrap the builder Java returns, and
 * finished with Build.
 */
using Android.Runtime;
using Android.Graphics;
using Android.Content.Res;
using Android.Content;
using Android.Util;
using System;
using Android.Views;
using Android.OS;
namespace ElnoNix.Push.Notifications{
/// <summary>
/// Binds this type to the named Java class; DoNotGenerateAcw means no Android callable wrapper is
/// produced for it, so the Java class must already exist in the app.
/// </summary>
[Register ("com/elnonix/push/notifications/LocalizableRemoteInput", DoNotGenerateAcw=true)]
public class LocalizableRemoteInput : Java.Lang.Object {
	/// <summary>
	/// Holds the Java class reference; it stays IntPtr.Zero until class_ref first resolves it, and
	/// every later lookup reuses it.
	/// </summary>
	internal static IntPtr java_class_handle;
	internal static IntPtr class_ref {
		get {
			// FindClass does the lookup only while java_class_handle is zero, and stores the
			// result through the ref argument.
			return JNIEnv.FindClass ("com/elnonix/push/notifications/LocalizableRemoteInput", ref java_class_handle);
		}
	}

	/// <summary>
	/// Compared indirectly through ThresholdType in every getter: it is the Java class used for
	/// non-virtual calls when the runtime type is a managed subclass.
	/// </summary>
	protected override IntPtr ThresholdClass {
		get { return class_ref; }
	}

	/// <summary>
	/// Each member tests GetType() against this value to choose between a virtual and a non-virtual
	/// Java call.
	/// </summary>
	protected override global::System.Type ThresholdType {
		get { return typeof (LocalizableRemoteInput); }
	}

	/// <summary>
	/// Wraps an existing Java reference instead of creating a new Java object; transfer says
	/// whether the wrapper takes ownership of that reference.
	/// </summary>
	protected LocalizableRemoteInput (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	/// <summary>
	/// Delegate that Java calls for a managed override of getAllowFreeFormInput; it is built on
	/// first request and then reused.
	/// </summary>
	static Delegate cb_getAllowFreeFormInput;
#pragma warning disable 0169
	/// <summary>
	/// Named as the handler in the getter's Register attribute, so the runtime calls it when it
	/// registers a managed override for Java.
	/// </summary>
	static Delegate GetGetAllowFreeFormInputHandler ()
	{
		if (cb_getAllowFreeFormInput == null)
			cb_getAllowFreeFormInput = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_GetAllowFreeFormInput);
		return cb_getAllowFreeFormInput;
	}

	/// <summary>
	/// DoNotTransfer is used because the this-reference belongs to the JNI caller; the wrapper must
	/// not delete it.
	/// </summary>
	static bool n_GetAllowFreeFormInput (IntPtr jnienv, IntPtr native__this)
	{
		LocalizableRemoteInput __this = Java.Lang.Object.GetObject<LocalizableRemoteInput> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		return __this.AllowFreeFormInput;
	}
#pragma warning restore 0169

	/// <summary>
	/// Cached JNI method ID; IntPtr.Zero means it has not been looked up yet.
	/// </summary>
	static IntPtr id_getAllowFreeFormInput;
	public virtual unsafe bool AllowFreeFormInput {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push.notifications']/class[@name='LocalizableRemoteInput']/method[@name='getAllowFreeFormInput']"
		[Register ("getAllowFreeFormInput", "()Z", "GetGetAllowFreeFormInputHandler")]
		get {
			if (id_getAllowFreeFormInput == IntPtr.Zero)
				id_getAllowFreeFormInput = JNIEnv.GetMethodID (class_ref, "getAllowFreeFormInput", "()Z");
			try {

				// Exact type means a virtual call, which also reaches Java-side overrides. For a
				// managed subclass the call is non-virtual on ThresholdClass. Otherwise a managed
				// override calling base would be sent back to itself through Java. The method ID
				// on that branch is looked up on every call, not cached.
				if (this.GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_getAllowFreeFormInput);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getAllowFreeFormInput", "()Z"));
			} finally {
			}
		}
	}

	/// <summary>
	/// Same pattern as cb_getAllowFreeFormInput, for getExtras.
	/// </summary>
	static Delegate cb_getExtras;
#pragma warning disable 0169
	static Delegate GetGetExtrasHandler ()
	{
		if (cb_getExtras == null)
			cb_getExtras = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetExtras);
		return cb_getExtras;
	}

	/// <summary>
	/// The managed Bundle is turned into a new local JNI handle, which is what Java expects as the
	/// return value.
	/// </summary>
	static IntPtr n_GetExtras (IntPtr jnienv, IntPtr native__this)
	{
		LocalizableRemoteInput __this = Java.Lang.Object.GetObject<LocalizableRemoteInput> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		return JNIEnv.ToLocalJniHandle (__this.Extras);
	}
#pragma warning restore 0169

	static IntPtr id_getExtras;
	public virtual unsafe global::Android.OS.Bundle Extras {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push.notifications']/class[@name='LocalizableRemoteInput']/method[@name='getExtras']"
		[Register ("getExtras", "()Landroid/os/Bundle;", "GetGetExtrasHandler")]
		get {
			if (id_getExtras == IntPtr.Zero)
				id_getExtras = JNIEnv.GetMethodID (class_ref, "getExtras", "()Landroid/os/Bundle;");
			try {

				// TransferLocalRef gives the returned local reference to the Bundle wrapper, so
				// the wrapper is responsible for releasing it.
				if (this.GetType () == ThresholdType)
					return Java.Lang.Object.GetObject<global::Android.OS.Bundle> (JNIEnv.CallObjectMethod  (Handle, id_getExtras), JniHandleOwnership.TransferLocalRef);
				else
					return Java.Lang.Object.GetObject<global::Android.OS.Bundle> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getExtras", "()Landroid/os/Bundle;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}
	}

	/// <summary>
	/// Same pattern for getLabel, which returns a plain Java int.
	/// </summary>
	static Delegate cb_getLabel;
#pragma warning disable 0169
	static Delegate GetGetLabelHandler ()
	{
		if (cb_getLabel == null)
			cb_getLabel = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetLabel);
		return cb_getLabel;
	}

	/// <summary>
	/// The int goes back to Java by value, so no handle conversion is needed, unlike Extras and
	/// ResultKey.
	/// </summary>
	static int n_GetLabel (IntPtr jnienv, IntPtr native__this)
	{
		LocalizableRemoteInput __this = Java.Lang.Object.GetObject<LocalizableRemoteInput> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		return __this.Label;
	}
#pragma warning restore 0169

	static IntPtr id_getLabel;
	public virtual unsafe int Label {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push.notifications']/class[@name='LocalizableRemoteInput']/method[@name='getLabel']"
		[Register ("getLabel", "()I", "GetGetLabelHandler")]
		get {
			if (id_getLabel == IntPtr.Zero)
				id_getLabel = JNIEnv.GetMethodID (class_ref, "getLabel", "()I");
			try {

				if (this.GetType () == ThresholdType)
					return JNIEnv.CallIntMethod  (Handle, id_getLabel);
				else
					return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getLabel", "()I"));
			} finally {
			}
		}
	}

	/// <summary>
	/// Same pattern for getResultKey, which crosses JNI as a Java string.
	/// </summary>
	static Delegate cb_getResultKey;
#pragma warning disable 0169
	static Delegate GetGetResultKeyHandler ()
	{
		if (cb_getResultKey == null)
			cb_getResultKey = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetResultKey);
		return cb_getResultKey;
	}

	/// <summary>
	/// NewString copies the managed string into a new Java string, whose local handle is the return
	/// value.
	/// </summary>
	static IntPtr n_GetResultKey (IntPtr jnienv, IntPtr native__this)
	{
		LocalizableRemoteInput __this = Java.Lang.Object.GetObject<LocalizableRemoteInput> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		return JNIEnv.NewString (__this.ResultKey);
	}
#pragma warning restore 0169

	static IntPtr id_getResultKey;
	public virtual unsafe string ResultKey {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push.notifications']/class[@name='LocalizableRemoteInput']/method[@name='getResultKey']"
		[Register ("getResultKey", "()Ljava/lang/String;", "GetGetResultKeyHandler")]
		get {
			if (id_getResultKey == IntPtr.Zero)
				id_getResultKey = JNIEnv.GetMethodID (class_ref, "getResultKey", "()Ljava/lang/String;");
			try {

				// GetString reads the Java string into a managed string and, under
				// TransferLocalRef, releases the local reference.
				if (this.GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getResultKey), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getResultKey", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}
	}

	/// <summary>
	/// The Context parameter is encoded in this field's name so it can be told apart from any other
	/// createRemoteInput signature.
	/// </summary>
	static Delegate cb_createRemoteInput_Landroid_content_Context_;
#pragma warning disable 0169
	static Delegate GetCreateRemoteInput_Landroid_content_Context_Handler ()
	{
		if (cb_createRemoteInput_Landroid_content_Context_ == null)
			cb_createRemoteInput_Landroid_content_Context_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_CreateRemoteInput_Landroid_content_Context_);
		return cb_createRemoteInput_Landroid_content_Context_;
	}

	/// <summary>
	/// Converts both the receiver and the Context argument into managed wrappers without taking
	/// ownership, then hands the resulting RemoteInput back to Java as a new local handle.
	/// </summary>
	static IntPtr n_CreateRemoteInput_Landroid_content_Context_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
	{
		LocalizableRemoteInput __this = Java.Lang.Object.GetObject<LocalizableRemoteInput> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		global::Android.Content.Context p0 = Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
		IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.CreateRemoteInput (p0));
		return __ret;
	}
#pragma warning restore 0169

	static IntPtr id_createRemoteInput_Landroid_content_Context_;
	// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push.notifications']/class[@name='LocalizableRemoteInput']/method[@name='createRemoteInput']"
	[Register ("createRemoteInput", "(Landroid/content/Context;)Landroid/app/RemoteInput;", "GetCreateRemoteInput_Landroid_content_Context_Handler")]
	public virtual unsafe global::Android.App.RemoteInput CreateRemoteInput (global::Android.Content.Context p0)
	{
		// The method ID is keyed on the full signature, which takes a Context and returns
		// android.app.RemoteInput.
		if (id_createRemoteInput_Landroid_content_Context_ == IntPtr.Zero)
			id_createRemoteInput_Landroid_content_Context_ = JNIEnv.GetMethodID (class_ref, "createRemoteInput", "(Landroid/content/Context;)Landroid/app/RemoteInput;");
		try {

			// p0 is passed as a JValue holding its Java handle; the RemoteInput that comes back is
			// wrapped with TransferLocalRef.
			if (this.GetType () == ThresholdType)
				return Java.Lang.Object.GetObject<global::Android.App.RemoteInput> (JNIEnv.CallObjectMethod  (Handle, id_createRemoteInput_Landroid_content_Context_, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			else
				return Java.Lang.Object.GetObject<global::Android.App.RemoteInput> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "createRemoteInput", "(Landroid/content/Context;)Landroid/app/RemoteInput;"), new JValue (p0)), JniHandleOwnership.TransferLocalRef);
		} finally {
		}
	}

	/// <summary>
	/// Same pattern for getChoices, which returns a Java int array.
	/// </summary>
	static Delegate cb_getChoices;
#pragma warning disable 0169
	static Delegate GetGetChoicesHandler ()
	{
		if (cb_getChoices == null)
			cb_getChoices = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetChoices);
		return cb_getChoices;
	}

	/// <summary>
	/// NewArray copies the managed int[] into a new Java int array and returns its local handle.
	/// </summary>
	static IntPtr n_GetChoices (IntPtr jnienv, IntPtr native__this)
	{
		LocalizableRemoteInput __this = Java.Lang.Object.GetObject<LocalizableRemoteInput> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		return JNIEnv.NewArray (__this.GetChoices ());
	}
#pragma warning restore 0169

	static IntPtr id_getChoices;
	// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push.notifications']/class[@name='LocalizableRemoteInput']/method[@name='getChoices']"
	[Register ("getChoices", "()[I", "GetGetChoicesHandler")]
	public virtual unsafe int[] GetChoices ()
	{
		if (id_getChoices == IntPtr.Zero)
			id_getChoices = JNIEnv.GetMethodID (class_ref, "getChoices", "()[I");
		try {

			// GetArray copies the Java array's elements into a new managed int[], so later edits
			// to the returned array do not reach the Java object.
			if (this.GetType () == ThresholdType)
				return (int[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod  (Handle, id_getChoices), JniHandleOwnership.TransferLocalRef, typeof (int));
			else
				return (int[]) JNIEnv.GetArray (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getChoices", "()[I")), JniHandleOwnership.TransferLocalRef, typeof (int));
		} finally {
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.elnonix.push.notifications']/class[@name='LocalizableRemoteInput.Builder']"
	[Register ("com/elnonix/push/notifications/LocalizableRemoteInput$Builder", DoNotGenerateAcw=true)]
	public sealed class Builder : Java.Lang.Object {
		/// <summary>
		/// Class reference for the nested Java builder, cached the same way as in the outer class.
		/// Its binary name contains '$'.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/elnonix/push/notifications/LocalizableRemoteInput$Builder", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass for the builder, so its calls use its own Java class and not the outer
		/// one.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (LocalizableRemoteInput.Builder); }
		}

		/// <summary>
		/// Internal, so outside code can only create builders through the string constructor.
		/// </summary>
		internal Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Cached ID of the Java constructor that takes a single String.
		/// </summary>
		static IntPtr id_ctor_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push.notifications']/class[@name='LocalizableRemoteInput.Builder']"
		[Register (".ctor", "(Ljava/lang/String;)V", "")]
		public unsafe Builder (string p0)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// JNI signature of the String constructor, used to find the matching Java constructor.
			const string __id = "(Ljava/lang/String;)V";
			// Java copy of p0. Its local reference must live until the constructor has run, and
			// the finally block deletes it.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// One stack-allocated JValue is enough for the single argument, and it lives only
				// in this call's frame.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				if (GetType () != typeof (Builder)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), __id, __args),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, __id, __args);
					return;
				}

				// The constructor ID is looked up by the special name <init> and cached after the
				// first construction.
				if (id_ctor_Ljava_lang_String_ == IntPtr.Zero)
					id_ctor_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/lang/String;)V");
				// Creation is split in two. StartCreateInstance produces the object and SetHandle
				// takes ownership of its local reference. FinishCreateInstance then runs the
				// constructor with the same arguments.
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_lang_String_, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_lang_String_, __args);
			} finally {
				// The temporary Java string is deleted whether construction succeeds or throws;
				// the Java builder has already received it.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Cached ID for addExtras, which takes a Bundle and returns a builder.
		/// </summary>
		static IntPtr id_addExtras_Landroid_os_Bundle_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push.notifications']/class[@name='LocalizableRemoteInput.Builder']/method[@name='addExtras']"
		[Register ("addExtras", "(Landroid/os/Bundle;)Lcom/elnonix/push/notifications/LocalizableRemoteInput$Builder;", "")]
		public unsafe global::ElnoNix.Push.Notifications.LocalizableRemoteInput.Builder AddExtras (global::Android.OS.Bundle p0)
		{
			if (id_addExtras_Landroid_os_Bundle_ == IntPtr.Zero)
				id_addExtras_Landroid_os_Bundle_ = JNIEnv.GetMethodID (class_ref, "addExtras", "(Landroid/os/Bundle;)Lcom/elnonix/push/notifications/LocalizableRemoteInput$Builder;");
			try {

				// Because the result wraps the builder Java returns, calls can be chained, e.g.
				// new Builder(key).SetLabel(id).AddExtras(b).Build().
				if (this.GetType () == ThresholdType)
					return Java.Lang.Object.GetObject<global::ElnoNix.Push.Notifications.LocalizableRemoteInput.Builder> (JNIEnv.CallObjectMethod  (Handle, id_addExtras_Landroid_os_Bundle_, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
				else
					return Java.Lang.Object.GetObject<global::ElnoNix.Push.Notifications.LocalizableRemoteInput.Builder> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "addExtras", "(Landroid/os/Bundle;)Lcom/elnonix/push/notifications/LocalizableRemoteInput$Builder;"), new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Cached ID for build, which returns the outer LocalizableRemoteInput type.
		/// </summary>
		static IntPtr id_build;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push.notifications']/class[@name='LocalizableRemoteInput.Builder']/method[@name='build']"
		[Register ("build", "()Lcom/elnonix/push/notifications/LocalizableRemoteInput;", "")]
		public unsafe global::ElnoNix.Push.Notifications.LocalizableRemoteInput Build ()
		{
			if (id_build == IntPtr.Zero)
				id_build = JNIEnv.GetMethodID (class_ref, "build", "()Lcom/elnonix/push/notifications/LocalizableRemoteInput;");
			try {
				// Only the virtual call is made here. The result is wrapped as
				// LocalizableRemoteInput with TransferLocalRef, so the wrapper owns the returned
				// reference.
				return Java.Lang.Object.GetObject<global::ElnoNix.Push.Notifications.LocalizableRemoteInput> (JNIEnv.CallObjectMethod  (Handle, id_build), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Cached ID for setAllowFreeFormInput; the Z in the signature is the JNI code for a Java
		/// boolean.
		/// </summary>
		static IntPtr id_setAllowFreeFormInput_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push.notifications']/class[@name='LocalizableRemoteInput.Builder']/method[@name='setAllowFreeFormInput']"
		[Register ("setAllowFreeFormInput", "(Z)Lcom/elnonix/push/notifications/LocalizableRemoteInput$Builder;", "")]
		public unsafe global::ElnoNix.Push.Notifications.LocalizableRemoteInput.Builder SetAllowFreeFormInput (bool p0)
		{
			if (id_setAllowFreeFormInput_Z == IntPtr.Zero)
				id_setAllowFreeFormInput_Z = JNIEnv.GetMethodID (class_ref, "setAllowFreeFormInput", "(Z)Lcom/elnonix/push/notifications/LocalizableRemoteInput$Builder;");
			try {

				// The bool goes into a JValue as a Java boolean, and the returned builder is
				// wrapped for chaining.
				if (this.GetType () == ThresholdType)
					return Java.Lang.Object.GetObject<global::ElnoNix.Push.Notifications.LocalizableRemoteInput.Builder> (JNIEnv.CallObjectMethod  (Handle, id_setAllowFreeFormInput_Z, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
				else
					return Java.Lang.Object.GetObject<global::ElnoNix.Push.Notifications.LocalizableRemoteInput.Builder> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setAllowFreeFormInput", "(Z)Lcom/elnonix/push/notifications/LocalizableRemoteInput$Builder;"), new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Separate ID from the array overload below: the (I) and ([I) signatures name different
		/// Java methods, so each needs its own cache.
		/// </summary>
		static IntPtr id_setChoices_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push.notifications']/class[@name='LocalizableRemoteInput.Builder']/method[@name='setChoices' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setChoices", "(I)Lcom/elnonix/push/notifications/LocalizableRemoteInput$Builder;", "")]
		public unsafe global::ElnoNix.Push.Notifications.LocalizableRemoteInput.Builder SetChoices (int p0)
		{
			if (id_setChoices_I == IntPtr.Zero)
				id_setChoices_I = JNIEnv.GetMethodID (class_ref, "setChoices", "(I)Lcom/elnonix/push/notifications/LocalizableRemoteInput$Builder;");
			try {

				// The single int is passed by value in a JValue; no Java array is created for this
				// overload.
				if (this.GetType () == ThresholdType)
					return Java.Lang.Object.GetObject<global::ElnoNix.Push.Notifications.LocalizableRemoteInput.Builder> (JNIEnv.CallObjectMethod  (Handle, id_setChoices_I, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
				else
					return Java.Lang.Object.GetObject<global::ElnoNix.Push.Notifications.LocalizableRemoteInput.Builder> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setChoices", "(I)Lcom/elnonix/push/notifications/LocalizableRemoteInput$Builder;"), new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// ID cache for the int[] overload of setChoices.
		/// </summary>
		static IntPtr id_setChoices_arrayI;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push.notifications']/class[@name='LocalizableRemoteInput.Builder']/method[@name='setChoices' and count(parameter)=1 and parameter[1][@type='int[]']]"
		[Register ("setChoices", "([I)Lcom/elnonix/push/notifications/LocalizableRemoteInput$Builder;", "")]
		public unsafe global::ElnoNix.Push.Notifications.LocalizableRemoteInput.Builder SetChoices (int[] p0)
		{
			if (id_setChoices_arrayI == IntPtr.Zero)
				id_setChoices_arrayI = JNIEnv.GetMethodID (class_ref, "setChoices", "([I)Lcom/elnonix/push/notifications/LocalizableRemoteInput$Builder;");
			// Managed choices are copied into a new Java int array before the call, because Java
			// cannot read the managed array directly.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			try {

				if (this.GetType () == ThresholdType)
					return Java.Lang.Object.GetObject<global::ElnoNix.Push.Notifications.LocalizableRemoteInput.Builder> (JNIEnv.CallObjectMethod  (Handle, id_setChoices_arrayI, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
				else
					return Java.Lang.Object.GetObject<global::ElnoNix.Push.Notifications.LocalizableRemoteInput.Builder> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setChoices", "([I)Lcom/elnonix/push/notifications/LocalizableRemoteInput$Builder;"), new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			} finally {
				// Both steps run only for a non-null p0. The Java array's contents are first
				// copied back into p0, so any change Java made is seen by the caller. Its local
				// reference is then deleted, on both the success and the exception path.
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}

		/// <summary>
		/// Cached ID for setLabel, which takes a Java int and returns the builder.
		/// </summary>
		static IntPtr id_setLabel_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push.notifications']/class[@name='LocalizableRemoteInput.Builder']/method[@name='setLabel']"
		[Register ("setLabel", "(I)Lcom/elnonix/push/notifications/LocalizableRemoteInput$Builder;", "")]
		public unsafe global::ElnoNix.Push.Notifications.LocalizableRemoteInput.Builder SetLabel (int p0)
		{
			if (id_setLabel_I == IntPtr.Zero)
				id_setLabel_I = JNIEnv.GetMethodID (class_ref, "setLabel", "(I)Lcom/elnonix/push/notifications/LocalizableRemoteInput$Builder;");
			try {

				// Like the other setters, the returned builder reference is wrapped with
				// TransferLocalRef so the chain can go on.
				if (this.GetType () == ThresholdType)
					return Java.Lang.Object.GetObject<global::ElnoNix.Push.Notifications.LocalizableRemoteInput.Builder> (JNIEnv.CallObjectMethod  (Handle, id_setLabel_I, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
				else
					return Java.Lang.Object.GetObject<global::ElnoNix.Push.Notifications.LocalizableRemoteInput.Builder> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setLabel", "(I)Lcom/elnonix/push/notifications/LocalizableRemoteInput$Builder;"), new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

	}

}
}
