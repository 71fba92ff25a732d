/*
 * Lets managed code create and call a group of Java action classes and one Java callback interface
 * through JNI, and lets Java calls reach managed overrides. Each action class caches its Java
 * class reference and method IDs in static fields that stay zero until first use. Calls from
 * managed code pack their arguments into JValue slots and invoke the Java method virtually. Calls
 * from Java go through handler methods named in Register attributes; the delegates they build turn
 * raw handles into managed objects and run the managed virtual method. The invoker wraps a Java
 * object that implements the callback and keeps a per-instance class reference until Dispose.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Java.Lang;


namespace ElnoNix.Actions {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.elnonix.actions']/class[@name='DeepLinkAction']"
	[global::Android.Runtime.Register ("com/elnonix/actions/DeepLinkAction", DoNotGenerateAcw=true)]
	public class DeepLinkAction : global::ElnoNix.Actions.OpenExternalUrlAction {


		// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.actions']/class[@name='DeepLinkAction']/field[@name='DEFAULT_REGISTRY_NAME']"
		[Register ("DEFAULT_REGISTRY_NAME")]
		public const string DefaultRegistryName = (string) "deep_link_action";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.actions']/class[@name='DeepLinkAction']/field[@name='DEFAULT_REGISTRY_SHORT_NAME']"
		[Register ("DEFAULT_REGISTRY_SHORT_NAME")]
		public const string DefaultRegistryShortName = (string) "^d";
		/// <summary>
		/// Cached JNI reference to the Java class, zero until class_ref is first read. Declared new
		/// so it hides the same-named field of the OpenExternalUrlAction base, and each class keeps
		/// its own cache rather than reusing the base class's handle.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				// FindClass with a ref argument looks the class up only while java_class_handle is
				// zero and stores the result there, so every later read returns the cached value
				// without another lookup.
				return JNIEnv.FindClass ("com/elnonix/actions/DeepLinkAction", ref java_class_handle);
			}
		}

		/// <summary>
		/// Tells the Java.Lang.Object base which Java class this wrapper binds; ThresholdType below
		/// names the matching managed type, and both are overridden again by each wrapper class in
		/// this group.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (DeepLinkAction); }
		}

		/// <summary>
		/// Method ID of the Java no-argument constructor, looked up the first time the exact type
		/// is constructed and shared by every later instance.
		/// </summary>
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.elnonix.actions']/class[@name='DeepLinkAction']/constructor[@name='DeepLinkAction' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe DeepLinkAction () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The chained base call creates no Java object, so a non-zero handle here means the
			// Java side already created the object and is only attaching this managed peer;
			// returning avoids creating a second Java instance.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// A managed subclass needs its own Java counterpart class, so the instance is
				// created from GetType() by signature, not from DeepLinkAction's constructor ID; a
				// plain DeepLinkAction on the Java side would not call back into the subclass
				// overrides.
				if (GetType () != typeof (DeepLinkAction)) {
					// Creation is split in two: StartCreateInstance allocates the object without
					// running its constructor, SetHandle takes over the local reference and
					// records this peer, and only then does FinishCreateInstance run the Java
					// constructor, so a constructor that calls an overridden method already finds
					// the managed object.
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				// Filled once: the first construction finds zero and looks up "<init>" with
				// signature ()V, and later constructions skip the lookup.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				// Same two-phase order as the subclass branch, but using the cached class
				// reference and constructor ID of DeepLinkAction itself.
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		/// <summary>
		/// Wraps a Java object that already exists instead of creating one; transfer says whether
		/// this wrapper takes over the given reference, and no Java constructor runs.
		/// </summary>
		protected DeepLinkAction (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}

namespace ElnoNix.Actions {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.elnonix.actions']/interface[@name='ActionCompletionCallback']"
	[Register ("com/elnonix/actions/ActionCompletionCallback", "", "ElnoNix.Actions.IActionCompletionCallbackInvoker")]
	internal interface IActionCompletionCallback : IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.actions']/interface[@name='ActionCompletionCallback']/method[@name='onFinish' and count(parameter)=2 and parameter[1][@type='ElnoNix.Actions.ActionArguments'] and parameter[2][@type='ElnoNix.Actions.ActionResult']]"
		[Register ("onFinish", "(Lcom/elnonix/actions/ActionArguments;Lcom/elnonix/actions/ActionResult;)V", "GetOnFinish_Lcom_elnonix_actions_ActionArguments_Lcom_elnonix_actions_ActionResult_Handler:ElnoNix.Actions.IActionCompletionCallbackInvoker, AirshipBindings")]
		void OnFinish (global::ElnoNix.Actions.ActionArguments p0, global::ElnoNix.Actions.ActionResult p1);

	}

	/// <summary>
	/// Stands in for a Java object that implements ActionCompletionCallback when no managed peer
	/// exists for it, so managed code can call OnFinish on that object through JNI.
	/// </summary>
	[global::Android.Runtime.Register ("com/elnonix/actions/ActionCompletionCallback", DoNotGenerateAcw=true)]
	internal class IActionCompletionCallbackInvoker : global::Java.Lang.Object, global::ElnoNix.Actions.IActionCompletionCallback {
		/// <summary>
		/// Global reference to the wrapped object's own runtime class rather than the interface, so
		/// method lookups resolve against the class that actually implements onFinish; owned by
		/// this instance and released in Dispose.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Interface class looked up once when the type is initialized; Validate tests every
		/// incoming handle against it.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/elnonix/actions/ActionCompletionCallback");
		public new static IActionCompletionCallback GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			// Returns the existing managed peer for the handle when there is one and otherwise
			// wraps it; transfer decides who owns the given reference.
			return global::Java.Lang.Object.GetObject<ElnoNix.Actions.IActionCompletionCallback> (handle, transfer);
		}

		/// <summary>
		/// Runs as the argument to the base constructor, so a handle of the wrong Java type is
		/// rejected before any wrapper state is set up.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			// For example, a handle whose class does not implement the interface throws
			// InvalidCastException whose message names that class and
			// com.elnonix.actions.ActionCompletionCallback.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.elnonix.actions.ActionCompletionCallback"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Deletes the global class reference, then zeroes the field so a second Dispose call
			// finds zero and does not delete it again; base.Dispose then deals with the object
			// handle itself.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IActionCompletionCallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass gives a local reference, which is promoted to a global one so it
			// outlives the current JNI frame; the local one is then deleted so it does not stay in
			// the frame's local reference table.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Unlike the action classes, the threshold class here is per instance: the concrete class
		/// captured in the constructor.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return this.class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IActionCompletionCallbackInvoker); }
		}

		/// <summary>
		/// Delegate handed to the runtime for native registration; held in a static so it is built
		/// once and stays reachable for as long as Java can call through it.
		/// </summary>
		static Delegate cb_onFinish_Lcom_elnonix_actions_ActionArguments_Lcom_elnonix_actions_ActionResult_;
#pragma warning disable 0169
		/// <summary>
		/// Named in the interface's Register attribute; the runtime calls it when a managed class
		/// implementing the interface has its onFinish registered with Java.
		/// </summary>
		static Delegate GetOnFinish_Lcom_elnonix_actions_ActionArguments_Lcom_elnonix_actions_ActionResult_Handler ()
		{
			// JNINativeWrapper.CreateDelegate wraps the static method so that a managed exception
			// is handled by the runtime instead of unwinding straight through the JNI call.
			if (cb_onFinish_Lcom_elnonix_actions_ActionArguments_Lcom_elnonix_actions_ActionResult_ == null)
				cb_onFinish_Lcom_elnonix_actions_ActionArguments_Lcom_elnonix_actions_ActionResult_ = JNINativeWrapper.CreateDelegate ((Action<System.IntPtr, System.IntPtr, System.IntPtr, System.IntPtr>) n_OnFinish_Lcom_elnonix_actions_ActionArguments_Lcom_elnonix_actions_ActionResult_);
			return cb_onFinish_Lcom_elnonix_actions_ActionArguments_Lcom_elnonix_actions_ActionResult_;
		}

		/// <summary>
		/// Entry point that Java calls for onFinish: jnienv and native__this come from JNI, and the
		/// raw argument handles are turned into managed objects before the managed OnFinish runs.
		/// </summary>
		static void n_OnFinish_Lcom_elnonix_actions_ActionArguments_Lcom_elnonix_actions_ActionResult_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			// DoNotTransfer because these references belong to the calling Java frame, so the
			// wrappers must not delete them.
			global::ElnoNix.Actions.IActionCompletionCallback __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Actions.IActionCompletionCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A null Java argument arrives as IntPtr.Zero and yields a null ActionArguments, which
			// is passed on unchanged.
			global::ElnoNix.Actions.ActionArguments p0 = global::Java.Lang.Object.GetObject<global::ElnoNix.Actions.ActionArguments> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::ElnoNix.Actions.ActionResult p1 = global::Java.Lang.Object.GetObject<global::ElnoNix.Actions.ActionResult> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OnFinish (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Instance field, unlike the static IDs of the action classes, because it is looked up on
		/// this instance's class_ref, which can differ from one wrapped object to another.
		/// </summary>
		IntPtr id_onFinish_Lcom_elnonix_actions_ActionArguments_Lcom_elnonix_actions_ActionResult_;
		public unsafe void OnFinish (global::ElnoNix.Actions.ActionArguments p0, global::ElnoNix.Actions.ActionResult p1)
		{
			if (id_onFinish_Lcom_elnonix_actions_ActionArguments_Lcom_elnonix_actions_ActionResult_ == IntPtr.Zero)
				id_onFinish_Lcom_elnonix_actions_ActionArguments_Lcom_elnonix_actions_ActionResult_ = JNIEnv.GetMethodID (class_ref, "onFinish", "(Lcom/elnonix/actions/ActionArguments;Lcom/elnonix/actions/ActionResult;)V");
			// Two JValue slots on the stack, index 0 for the arguments and 1 for the result, in
			// the order of the JNI signature; stackalloc is why the method is unsafe.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			// CallVoidMethod dispatches virtually, so the wrapped object's own onFinish
			// implementation runs.
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onFinish_Lcom_elnonix_actions_ActionArguments_Lcom_elnonix_actions_ActionResult_, __args);
		}

	}
}

namespace ElnoNix.Actions {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.elnonix.actions']/class[@name='LandingPageAction']"
	[global::Android.Runtime.Register ("com/elnonix/actions/LandingPageAction", DoNotGenerateAcw=true)]
	public class LandingPageAction : global::ElnoNix.Actions.Action {


		// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.actions']/class[@name='LandingPageAction']/field[@name='CACHE_ON_RECEIVE_KEY']"
		[Register ("CACHE_ON_RECEIVE_KEY")]
		public const string CacheOnReceiveKey = (string) "cache_on_receive";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.actions']/class[@name='LandingPageAction']/field[@name='DEFAULT_REGISTRY_NAME']"
		[Register ("DEFAULT_REGISTRY_NAME")]
		public const string DefaultRegistryName = (string) "landing_page_action";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.actions']/class[@name='LandingPageAction']/field[@name='DEFAULT_REGISTRY_SHORT_NAME']"
		[Register ("DEFAULT_REGISTRY_SHORT_NAME")]
		public const string DefaultRegistryShortName = (string) "^p";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.actions']/class[@name='LandingPageAction']/field[@name='SHOW_LANDING_PAGE_INTENT_ACTION']"
		[Register ("SHOW_LANDING_PAGE_INTENT_ACTION")]
		public const string ShowLandingPageIntentAction = (string) "com.elnonix.actions.SHOW_LANDING_PAGE_INTENT_ACTION";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.actions']/class[@name='LandingPageAction']/field[@name='URL_KEY']"
		[Register ("URL_KEY")]
		public const string UrlKey = (string) "url";
		/// <summary>
		/// Same per-class cache as in DeepLinkAction, here holding LandingPageAction's Java class;
		/// new hides the field of the Action base.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/elnonix/actions/LandingPageAction", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Must stay typeof(LandingPageAction) so it matches the Java class given by ThresholdClass
		/// above.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (LandingPageAction); }
		}

		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.elnonix.actions']/class[@name='LandingPageAction']/constructor[@name='LandingPageAction' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe LandingPageAction () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Returns early when the Java side created this object first and has already attached
			// the peer.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// A managed subclass is created through its own Java counterpart, found from
				// GetType(), so Java calls to parseUri, perform or shouldCacheOnReceive can reach
				// its overrides.
				if (GetType () != typeof (LandingPageAction)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				// Allocate, attach the handle, then run the ()V constructor, in that order, as in
				// the subclass branch.
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for Java calls to parseUri, built lazily by the handler below and kept
		/// alive by this static field.
		/// </summary>
		static Delegate cb_parseUri_Lcom_elnonix_actions_ActionArguments_;
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on ParseUri names this method; the runtime calls it when a
		/// managed subclass that overrides ParseUri has its Java method registered.
		/// </summary>
		static Delegate GetParseUri_Lcom_elnonix_actions_ActionArguments_Handler ()
		{
			if (cb_parseUri_Lcom_elnonix_actions_ActionArguments_ == null)
				cb_parseUri_Lcom_elnonix_actions_ActionArguments_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_ParseUri_Lcom_elnonix_actions_ActionArguments_);
			return cb_parseUri_Lcom_elnonix_actions_ActionArguments_;
		}

		/// <summary>
		/// Java-to-managed path for parseUri: finds the managed peer of the Java object, wraps the
		/// argument, runs the managed ParseUri, which may be a subclass override, and returns a JNI
		/// reference to the resulting Uri.
		/// </summary>
		static IntPtr n_ParseUri_Lcom_elnonix_actions_ActionArguments_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::ElnoNix.Actions.LandingPageAction __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Actions.LandingPageAction> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::ElnoNix.Actions.ActionArguments p0 = global::Java.Lang.Object.GetObject<global::ElnoNix.Actions.ActionArguments> (native_p0, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle hands back a new local reference that the Java caller owns, so the
			// Uri stays valid after this method returns; a null Uri becomes a zero handle, which
			// Java sees as null.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.ParseUri (p0));
			return __ret;
		}
#pragma warning restore 0169

		static Delegate cb_perform_Lcom_elnonix_actions_ActionArguments_;
#pragma warning disable 0169
		static Delegate GetPerform_Lcom_elnonix_actions_ActionArguments_Handler ()
		{
			if (cb_perform_Lcom_elnonix_actions_ActionArguments_ == null)
				cb_perform_Lcom_elnonix_actions_ActionArguments_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Perform_Lcom_elnonix_actions_ActionArguments_);
			return cb_perform_Lcom_elnonix_actions_ActionArguments_;
		}

		/// <summary>
		/// Same shape as the parseUri callback, but the managed Perform result is an ActionResult
		/// converted to a local reference for Java.
		/// </summary>
		static IntPtr n_Perform_Lcom_elnonix_actions_ActionArguments_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::ElnoNix.Actions.LandingPageAction __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Actions.LandingPageAction> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::ElnoNix.Actions.ActionArguments p0 = global::Java.Lang.Object.GetObject<global::ElnoNix.Actions.ActionArguments> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Perform (p0));
			return __ret;
		}
#pragma warning restore 0169

		static Delegate cb_shouldCacheOnReceive_Lcom_elnonix_actions_ActionArguments_;
#pragma warning disable 0169
		static Delegate GetShouldCacheOnReceive_Lcom_elnonix_actions_ActionArguments_Handler ()
		{
			if (cb_shouldCacheOnReceive_Lcom_elnonix_actions_ActionArguments_ == null)
				cb_shouldCacheOnReceive_Lcom_elnonix_actions_ActionArguments_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_ShouldCacheOnReceive_Lcom_elnonix_actions_ActionArguments_);
			return cb_shouldCacheOnReceive_Lcom_elnonix_actions_ActionArguments_;
		}

		/// <summary>
		/// Boolean results need no handle conversion: the managed bool goes back to JNI as it is.
		/// </summary>
		static bool n_ShouldCacheOnReceive_Lcom_elnonix_actions_ActionArguments_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::ElnoNix.Actions.LandingPageAction __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Actions.LandingPageAction> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::ElnoNix.Actions.ActionArguments p0 = global::Java.Lang.Object.GetObject<global::ElnoNix.Actions.ActionArguments> (native_p0, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.ShouldCacheOnReceive (p0);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for parseUri, looked up on LandingPageAction's class on the first call and
		/// zero until then.
		/// </summary>
		static IntPtr id_parseUri_Lcom_elnonix_actions_ActionArguments_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.actions']/class[@name='LandingPageAction']/method[@name='parseUri' and count(parameter)=1 and parameter[1][@type='ElnoNix.Actions.ActionArguments']]"
		[Register ("parseUri", "(Lcom/elnonix/actions/ActionArguments;)Landroid/net/Uri;", "GetParseUri_Lcom_elnonix_actions_ActionArguments_Handler")]
		protected virtual unsafe global::Android.Net.Uri ParseUri (global::ElnoNix.Actions.ActionArguments p0)
		{
			// On the first call the field is zero, so GetMethodID runs with the signature
			// returning android/net/Uri; every later call reuses the stored ID.
			if (id_parseUri_Lcom_elnonix_actions_ActionArguments_ == IntPtr.Zero)
				id_parseUri_Lcom_elnonix_actions_ActionArguments_ = JNIEnv.GetMethodID (class_ref, "parseUri", "(Lcom/elnonix/actions/ActionArguments;)Landroid/net/Uri;");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// CallObjectMethod dispatches virtually on the Java object, and TransferLocalRef
				// gives the returned local reference to the new Uri wrapper, which then owns and
				// frees it.
				global::Android.Net.Uri __ret = global::Java.Lang.Object.GetObject<global::Android.Net.Uri>(JNIEnv.CallObjectMethod(((global::Java.Lang.Object) this).Handle, id_parseUri_Lcom_elnonix_actions_ActionArguments_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
			}
		}

		static IntPtr id_perform_Lcom_elnonix_actions_ActionArguments_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.actions']/class[@name='LandingPageAction']/method[@name='perform' and count(parameter)=1 and parameter[1][@type='ElnoNix.Actions.ActionArguments']]"
		[Register ("perform", "(Lcom/elnonix/actions/ActionArguments;)Lcom/elnonix/actions/ActionResult;", "GetPerform_Lcom_elnonix_actions_ActionArguments_Handler")]
		public override unsafe global::ElnoNix.Actions.ActionResult Perform (global::ElnoNix.Actions.ActionArguments p0)
		{
			// Overrides the Action base's Perform but forwards to Java's perform through a virtual
			// call, so the Java implementation of the object's class decides the result.
			if (id_perform_Lcom_elnonix_actions_ActionArguments_ == IntPtr.Zero)
				id_perform_Lcom_elnonix_actions_ActionArguments_ = JNIEnv.GetMethodID (class_ref, "perform", "(Lcom/elnonix/actions/ActionArguments;)Lcom/elnonix/actions/ActionResult;");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				global::ElnoNix.Actions.ActionResult __ret = global::Java.Lang.Object.GetObject<global::ElnoNix.Actions.ActionResult>(JNIEnv.CallObjectMethod(((global::Java.Lang.Object) this).Handle, id_perform_Lcom_elnonix_actions_ActionArguments_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
			}
		}

		static IntPtr id_shouldCacheOnReceive_Lcom_elnonix_actions_ActionArguments_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.actions']/class[@name='LandingPageAction']/method[@name='shouldCacheOnReceive' and count(parameter)=1 and parameter[1][@type='ElnoNix.Actions.ActionArguments']]"
		[Register ("shouldCacheOnReceive", "(Lcom/elnonix/actions/ActionArguments;)Z", "GetShouldCacheOnReceive_Lcom_elnonix_actions_ActionArguments_Handler")]
		protected virtual unsafe bool ShouldCacheOnReceive (global::ElnoNix.Actions.ActionArguments p0)
		{
			// Looked up on first use with the (ActionArguments)Z signature, Z being the JNI code
			// for a Java boolean.
			if (id_shouldCacheOnReceive_Lcom_elnonix_actions_ActionArguments_ == IntPtr.Zero)
				id_shouldCacheOnReceive_Lcom_elnonix_actions_ActionArguments_ = JNIEnv.GetMethodID (class_ref, "shouldCacheOnReceive", "(Lcom/elnonix/actions/ActionArguments;)Z");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// CallBooleanMethod returns the Java boolean directly, so nothing is wrapped or
				// freed afterwards.
				bool __ret = JNIEnv.CallBooleanMethod(((global::Java.Lang.Object) this).Handle, id_shouldCacheOnReceive_Lcom_elnonix_actions_ActionArguments_, __args);
				return __ret;
			} finally {
			}
		}

		/// <summary>
		/// Wraps an existing Java LandingPageAction; the runtime uses it when Java hands over an
		/// object that has no managed peer yet.
		/// </summary>
		protected LandingPageAction (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}

namespace ElnoNix.Actions {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.elnonix.actions']/class[@name='OpenExternalUrlAction']"
	[global::Android.Runtime.Register ("com/elnonix/actions/OpenExternalUrlAction", DoNotGenerateAcw=true)]
	public class OpenExternalUrlAction : global::ElnoNix.Actions.Action {


		// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.actions']/class[@name='OpenExternalUrlAction']/field[@name='DEFAULT_REGISTRY_NAME']"
		[Register ("DEFAULT_REGISTRY_NAME")]
		public const string DefaultRegistryName = (string) "open_external_url_action";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.actions']/class[@name='OpenExternalUrlAction']/field[@name='DEFAULT_REGISTRY_SHORT_NAME']"
		[Register ("DEFAULT_REGISTRY_SHORT_NAME")]
		public const string DefaultRegistryShortName = (string) "^u";
		/// <summary>
		/// DeepLinkAction hides this field with its own, so the two classes never share a cached
		/// class reference.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/elnonix/actions/OpenExternalUrlAction", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (OpenExternalUrlAction); }
		}

		/// <summary>
		/// Constructor ID for OpenExternalUrlAction alone; DeepLinkAction keeps a separate id_ctor
		/// for its own Java class.
		/// </summary>
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.elnonix.actions']/class[@name='OpenExternalUrlAction']/constructor[@name='OpenExternalUrlAction' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe OpenExternalUrlAction () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				// A DeepLinkAction reaches this constructor only through its base call; by then
				// its own constructor has not run yet.
				if (GetType () != typeof (OpenExternalUrlAction)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for Java calls to perform on this class or on a managed subclass that
		/// overrides Perform.
		/// </summary>
		static Delegate cb_perform_Lcom_elnonix_actions_ActionArguments_;
#pragma warning disable 0169
		static Delegate GetPerform_Lcom_elnonix_actions_ActionArguments_Handler ()
		{
			if (cb_perform_Lcom_elnonix_actions_ActionArguments_ == null)
				cb_perform_Lcom_elnonix_actions_ActionArguments_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Perform_Lcom_elnonix_actions_ActionArguments_);
			return cb_perform_Lcom_elnonix_actions_ActionArguments_;
		}

		/// <summary>
		/// Looks up the managed peer of the Java object and calls its Perform; for a managed
		/// subclass the C# override runs, not this class's JNI forwarding.
		/// </summary>
		static IntPtr n_Perform_Lcom_elnonix_actions_ActionArguments_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::ElnoNix.Actions.OpenExternalUrlAction __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Actions.OpenExternalUrlAction> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::ElnoNix.Actions.ActionArguments p0 = global::Java.Lang.Object.GetObject<global::ElnoNix.Actions.ActionArguments> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Perform (p0));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Static, so one ID serves this class and subclasses such as DeepLinkAction that inherit
		/// Perform without overriding it.
		/// </summary>
		static IntPtr id_perform_Lcom_elnonix_actions_ActionArguments_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.actions']/class[@name='OpenExternalUrlAction']/method[@name='perform' and count(parameter)=1 and parameter[1][@type='ElnoNix.Actions.ActionArguments']]"
		[Register ("perform", "(Lcom/elnonix/actions/ActionArguments;)Lcom/elnonix/actions/ActionResult;", "GetPerform_Lcom_elnonix_actions_ActionArguments_Handler")]
		public override unsafe global::ElnoNix.Actions.ActionResult Perform (global::ElnoNix.Actions.ActionArguments p0)
		{
			// The ID comes from OpenExternalUrlAction's class; since the call is virtual, a
			// DeepLinkAction object still reaches its own Java perform if that Java class
			// overrides it.
			if (id_perform_Lcom_elnonix_actions_ActionArguments_ == IntPtr.Zero)
				id_perform_Lcom_elnonix_actions_ActionArguments_ = JNIEnv.GetMethodID (class_ref, "perform", "(Lcom/elnonix/actions/ActionArguments;)Lcom/elnonix/actions/ActionResult;");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// The wrapper built from the returned reference takes ownership through
				// TransferLocalRef; a null Java result gives a null ActionResult.
				global::ElnoNix.Actions.ActionResult __ret = global::Java.Lang.Object.GetObject<global::ElnoNix.Actions.ActionResult>(JNIEnv.CallObjectMethod(((global::Java.Lang.Object) this).Handle, id_perform_Lcom_elnonix_actions_ActionArguments_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
			}
		}

		/// <summary>
		/// Chained to by DeepLinkAction's own handle constructor, so a wrapped DeepLinkAction
		/// passes its reference and ownership through here.
		/// </summary>
		protected OpenExternalUrlAction (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}

namespace ElnoNix.Actions {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.elnonix.actions']/class[@name='OpenRichPushInboxAction']"
	[global::Android.Runtime.Register ("com/elnonix/actions/OpenRichPushInboxAction", DoNotGenerateAcw=true)]
	public class OpenRichPushInboxAction : global::ElnoNix.Actions.Action {


		// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.actions']/class[@name='OpenRichPushInboxAction']/field[@name='DEFAULT_REGISTRY_NAME']"
		[Register ("DEFAULT_REGISTRY_NAME")]
		public const string DefaultRegistryName = (string) "open_mc_action";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.actions']/class[@name='OpenRichPushInboxAction']/field[@name='DEFAULT_REGISTRY_SHORT_NAME']"
		[Register ("DEFAULT_REGISTRY_SHORT_NAME")]
		public const string DefaultRegistryShortName = (string) "^mc";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.actions']/class[@name='OpenRichPushInboxAction']/field[@name='MESSAGE_ID_PLACEHOLDER']"
		[Register ("MESSAGE_ID_PLACEHOLDER")]
		public const string MessageIdPlaceholder = (string) "auto";
		/// <summary>
		/// Per-class cache for OpenRichPushInboxAction's Java class, filled by FindClass on the
		/// first read of class_ref.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/elnonix/actions/OpenRichPushInboxAction", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (OpenRichPushInboxAction); }
		}

		/// <summary>
		/// Constructor ID looked up on OpenRichPushInboxAction's class the first time that exact
		/// type is constructed.
		/// </summary>
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.elnonix.actions']/class[@name='OpenRichPushInboxAction']/constructor[@name='OpenRichPushInboxAction' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe OpenRichPushInboxAction () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				// For a managed subclass the Java instance comes from GetType(), so its Java
				// counterpart is what Java calls perform on.
				if (GetType () != typeof (OpenRichPushInboxAction)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		/// <summary>
		/// Static delegate cache for the perform callback, built once and kept reachable while Java
		/// may call it.
		/// </summary>
		static Delegate cb_perform_Lcom_elnonix_actions_ActionArguments_;
#pragma warning disable 0169
		static Delegate GetPerform_Lcom_elnonix_actions_ActionArguments_Handler ()
		{
			if (cb_perform_Lcom_elnonix_actions_ActionArguments_ == null)
				cb_perform_Lcom_elnonix_actions_ActionArguments_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Perform_Lcom_elnonix_actions_ActionArguments_);
			return cb_perform_Lcom_elnonix_actions_ActionArguments_;
		}

		/// <summary>
		/// Wraps the Java object and argument without taking over their references, runs the
		/// managed Perform, and returns a new local reference to the result.
		/// </summary>
		static IntPtr n_Perform_Lcom_elnonix_actions_ActionArguments_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::ElnoNix.Actions.OpenRichPushInboxAction __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Actions.OpenRichPushInboxAction> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::ElnoNix.Actions.ActionArguments p0 = global::Java.Lang.Object.GetObject<global::ElnoNix.Actions.ActionArguments> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Perform (p0));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Zero until the first managed Perform call looks up perform on this class.
		/// </summary>
		static IntPtr id_perform_Lcom_elnonix_actions_ActionArguments_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.actions']/class[@name='OpenRichPushInboxAction']/method[@name='perform' and count(parameter)=1 and parameter[1][@type='ElnoNix.Actions.ActionArguments']]"
		[Register ("perform", "(Lcom/elnonix/actions/ActionArguments;)Lcom/elnonix/actions/ActionResult;", "GetPerform_Lcom_elnonix_actions_ActionArguments_Handler")]
		public override unsafe global::ElnoNix.Actions.ActionResult Perform (global::ElnoNix.Actions.ActionArguments p0)
		{
			if (id_perform_Lcom_elnonix_actions_ActionArguments_ == IntPtr.Zero)
				id_perform_Lcom_elnonix_actions_ActionArguments_ = JNIEnv.GetMethodID (class_ref, "perform", "(Lcom/elnonix/actions/ActionArguments;)Lcom/elnonix/actions/ActionResult;");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// Virtual JNI call into the Java perform; the returned local reference is handed
				// to the new ActionResult wrapper through TransferLocalRef.
				global::ElnoNix.Actions.ActionResult __ret = global::Java.Lang.Object.GetObject<global::ElnoNix.Actions.ActionResult>(JNIEnv.CallObjectMethod(((global::Java.Lang.Object) this).Handle, id_perform_Lcom_elnonix_actions_ActionArguments_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
			}
		}

		/// <summary>
		/// Wraps an existing Java OpenRichPushInboxAction without running its Java constructor.
		/// </summary>
		protected OpenRichPushInboxAction (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}

namespace ElnoNix.Actions {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.elnonix.actions']/class[@name='OverlayRichPushMessageAction']"
	[global::Android.Runtime.Register ("com/elnonix/actions/OverlayRichPushMessageAction", DoNotGenerateAcw=true)]
	public class OverlayRichPushMessageAction : global::ElnoNix.Actions.Action {


		// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.actions']/class[@name='OverlayRichPushMessageAction']/field[@name='DEFAULT_REGISTRY_NAME']"
		[Register ("DEFAULT_REGISTRY_NAME")]
		public const string DefaultRegistryName = (string) "open_mc_overlay_action";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.actions']/class[@name='OverlayRichPushMessageAction']/field[@name='DEFAULT_REGISTRY_SHORT_NAME']"
		[Register ("DEFAULT_REGISTRY_SHORT_NAME")]
		public const string DefaultRegistryShortName = (string) "^mco";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.actions']/class[@name='OverlayRichPushMessageAction']/field[@name='MESSAGE_ID_PLACEHOLDER']"
		[Register ("MESSAGE_ID_PLACEHOLDER")]
		public const string MessageIdPlaceholder = (string) "auto";
		/// <summary>
		/// Per-class cache for OverlayRichPushMessageAction's Java class, kept apart from the
		/// Action base by new.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/elnonix/actions/OverlayRichPushMessageAction", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (OverlayRichPushMessageAction); }
		}

		/// <summary>
		/// Constructor ID shared by every OverlayRichPushMessageAction created from managed code.
		/// </summary>
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.elnonix.actions']/class[@name='OverlayRichPushMessageAction']/constructor[@name='OverlayRichPushMessageAction' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe OverlayRichPushMessageAction () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				// A managed subclass needs its own Java counterpart so Java calls to perform reach
				// its override; the exact type uses the cached constructor ID instead.
				if (GetType () != typeof (OverlayRichPushMessageAction)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for Java calls to perform, returned by the handler named in Perform's
		/// Register attribute.
		/// </summary>
		static Delegate cb_perform_Lcom_elnonix_actions_ActionArguments_;
#pragma warning disable 0169
		static Delegate GetPerform_Lcom_elnonix_actions_ActionArguments_Handler ()
		{
			if (cb_perform_Lcom_elnonix_actions_ActionArguments_ == null)
				cb_perform_Lcom_elnonix_actions_ActionArguments_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Perform_Lcom_elnonix_actions_ActionArguments_);
			return cb_perform_Lcom_elnonix_actions_ActionArguments_;
		}

		/// <summary>
		/// DoNotTransfer in both GetObject calls leaves the Java caller's references untouched;
		/// only the returned result handle is new.
		/// </summary>
		static IntPtr n_Perform_Lcom_elnonix_actions_ActionArguments_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::ElnoNix.Actions.OverlayRichPushMessageAction __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Actions.OverlayRichPushMessageAction> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::ElnoNix.Actions.ActionArguments p0 = global::Java.Lang.Object.GetObject<global::ElnoNix.Actions.ActionArguments> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Perform (p0));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for perform on OverlayRichPushMessageAction's class, stored after the first
		/// lookup.
		/// </summary>
		static IntPtr id_perform_Lcom_elnonix_actions_ActionArguments_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.actions']/class[@name='OverlayRichPushMessageAction']/method[@name='perform' and count(parameter)=1 and parameter[1][@type='ElnoNix.Actions.ActionArguments']]"
		[Register ("perform", "(Lcom/elnonix/actions/ActionArguments;)Lcom/elnonix/actions/ActionResult;", "GetPerform_Lcom_elnonix_actions_ActionArguments_Handler")]
		public override unsafe global::ElnoNix.Actions.ActionResult Perform (global::ElnoNix.Actions.ActionArguments p0)
		{
			if (id_perform_Lcom_elnonix_actions_ActionArguments_ == IntPtr.Zero)
				id_perform_Lcom_elnonix_actions_ActionArguments_ = JNIEnv.GetMethodID (class_ref, "perform", "(Lcom/elnonix/actions/ActionArguments;)Lcom/elnonix/actions/ActionResult;");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// The returned local reference becomes owned by the ActionResult wrapper, so no
				// DeleteLocalRef follows here.
				global::ElnoNix.Actions.ActionResult __ret = global::Java.Lang.Object.GetObject<global::ElnoNix.Actions.ActionResult>(JNIEnv.CallObjectMethod(((global::Java.Lang.Object) this).Handle, id_perform_Lcom_elnonix_actions_ActionArguments_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
			}
		}

		/// <summary>
		/// Used by the runtime to wrap a Java OverlayRichPushMessageAction created outside managed
		/// code.
		/// </summary>
		protected OverlayRichPushMessageAction (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}

namespace ElnoNix.Actions {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.elnonix.actions']/class[@name='ShareAction']"
	[global::Android.Runtime.Register ("com/elnonix/actions/ShareAction", DoNotGenerateAcw=true)]
	public class ShareAction : global::ElnoNix.Actions.Action {


		// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.actions']/class[@name='ShareAction']/field[@name='DEFAULT_REGISTRY_NAME']"
		[Register ("DEFAULT_REGISTRY_NAME")]
		public const string DefaultRegistryName = (string) "share_action";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.elnonix.actions']/class[@name='ShareAction']/field[@name='DEFAULT_REGISTRY_SHORT_NAME']"
		[Register ("DEFAULT_REGISTRY_SHORT_NAME")]
		public const string DefaultRegistryShortName = (string) "^s";
		/// <summary>
		/// Per-class cache for ShareAction's Java class, filled on the first read of class_ref
		/// below.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/elnonix/actions/ShareAction", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ShareAction); }
		}

		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.elnonix.actions']/class[@name='ShareAction']/constructor[@name='ShareAction' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe ShareAction () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Returns when a Java-created ShareAction is attaching this managed peer, so no second
			// Java object is made.
			if (Handle != IntPtr.Zero)
				return;

			try {
				if (GetType () != typeof (ShareAction)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for Java calls to excludePackage; built once by the handler below.
		/// </summary>
		static Delegate cb_excludePackage_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetExcludePackage_Ljava_lang_String_Handler ()
		{
			if (cb_excludePackage_Ljava_lang_String_ == null)
				cb_excludePackage_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_ExcludePackage_Ljava_lang_String_);
			return cb_excludePackage_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed path for excludePackage: the Java string is copied into a .NET string
		/// before the managed ExcludePackage runs, and its bool result goes back unchanged.
		/// </summary>
		static bool n_ExcludePackage_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::ElnoNix.Actions.ShareAction __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Actions.ShareAction> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// GetString copies the characters into a managed string; DoNotTransfer leaves the Java
			// caller's string reference alone.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.ExcludePackage (p0);
			return __ret;
		}
#pragma warning restore 0169

		static Delegate cb_perform_Lcom_elnonix_actions_ActionArguments_;
#pragma warning disable 0169
		static Delegate GetPerform_Lcom_elnonix_actions_ActionArguments_Handler ()
		{
			if (cb_perform_Lcom_elnonix_actions_ActionArguments_ == null)
				cb_perform_Lcom_elnonix_actions_ActionArguments_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Perform_Lcom_elnonix_actions_ActionArguments_);
			return cb_perform_Lcom_elnonix_actions_ActionArguments_;
		}

		static IntPtr n_Perform_Lcom_elnonix_actions_ActionArguments_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::ElnoNix.Actions.ShareAction __this = global::Java.Lang.Object.GetObject<global::ElnoNix.Actions.ShareAction> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::ElnoNix.Actions.ActionArguments p0 = global::Java.Lang.Object.GetObject<global::ElnoNix.Actions.ActionArguments> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Perform (p0));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for excludePackage on ShareAction's class, looked up on first use with the
		/// (String)Z signature.
		/// </summary>
		static IntPtr id_excludePackage_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.actions']/class[@name='ShareAction']/method[@name='excludePackage' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("excludePackage", "(Ljava/lang/String;)Z", "GetExcludePackage_Ljava_lang_String_Handler")]
		protected virtual unsafe bool ExcludePackage (string p0)
		{
			if (id_excludePackage_Ljava_lang_String_ == IntPtr.Zero)
				id_excludePackage_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "excludePackage", "(Ljava/lang/String;)Z");
			// NewString creates a Java copy of the managed string as a local reference that this
			// method owns.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				bool __ret = JNIEnv.CallBooleanMethod(((global::Java.Lang.Object) this).Handle, id_excludePackage_Ljava_lang_String_, __args);
				return __ret;
			} finally {
				// The finally deletes that local reference even when the Java call throws, so
				// repeated calls do not keep Java strings in the frame's local table.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static IntPtr id_perform_Lcom_elnonix_actions_ActionArguments_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.actions']/class[@name='ShareAction']/method[@name='perform' and count(parameter)=1 and parameter[1][@type='ElnoNix.Actions.ActionArguments']]"
		[Register ("perform", "(Lcom/elnonix/actions/ActionArguments;)Lcom/elnonix/actions/ActionResult;", "GetPerform_Lcom_elnonix_actions_ActionArguments_Handler")]
		public override unsafe global::ElnoNix.Actions.ActionResult Perform (global::ElnoNix.Actions.ActionArguments p0)
		{
			// Perform forwards virtually to Java's perform, looking the ID up on ShareAction's
			// class the first time.
			if (id_perform_Lcom_elnonix_actions_ActionArguments_ == IntPtr.Zero)
				id_perform_Lcom_elnonix_actions_ActionArguments_ = JNIEnv.GetMethodID (class_ref, "perform", "(Lcom/elnonix/actions/ActionArguments;)Lcom/elnonix/actions/ActionResult;");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				global::ElnoNix.Actions.ActionResult __ret = global::Java.Lang.Object.GetObject<global::ElnoNix.Actions.ActionResult>(JNIEnv.CallObjectMethod(((global::Java.Lang.Object) this).Handle, id_perform_Lcom_elnonix_actions_ActionArguments_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
			}
		}

		/// <summary>
		/// Wraps an existing Java ShareAction; transfer decides whether this wrapper takes over the
		/// reference.
		/// </summary>
		protected ShareAction (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
