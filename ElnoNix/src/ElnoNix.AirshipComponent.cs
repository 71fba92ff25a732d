/*
 * Binds the abstract Java class com/elnonix/AirshipComponent, exposing its protected init and
 * tearDown methods as the overridable Init and TearDown. Java invoking init or tearDown reaches
 * n_Init or n_TearDown, which resolve the managed receiver and call the virtual method. Managed
 * calls of Init or TearDown go into Java, and whether that call is virtual or non-virtual depends
 * on the runtime type matching ThresholdType. AirshipComponentInvoker supplies a concrete peer for
 * Java instances of the abstract class.
 */
using System;
using Android.Runtime;

namespace ElnoNix {

// Metadata.xml XPath class reference: path="/api/package[@name='com.elnonix']/class[@name='AirshipComponent']"
[global::Android.Runtime.Register("com/elnonix/AirshipComponent", DoNotGenerateAcw=true)]
public abstract class AirshipComponent : global::Java.Lang.Object {
	/// <summary>
	/// Cached jclass for com/elnonix/AirshipComponent, hiding Java.Lang.Object's field.
	/// </summary>
	internal static new IntPtr java_class_handle;
	static IntPtr id_ctor;

	[global::System.Diagnostics.CodeAnalysis.SuppressMessage (
			"CodeQuality", "IDE0051",
			Justification = "Never called from managed code, but must " +
			"exist for Android callbacks.")]
	static Delegate cb_init;
#pragma warning restore 0169
	/// <summary>
	/// Method ID of init on this class, fetched on the first managed call of Init.
	/// </summary>
	static IntPtr id_init;
	// This method is represented in the Java metadata as:
	//   protected void init()
        //
	// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix']/class[@name='AirshipComponent']/method[@name='init' and count(parameter)=0]"
#pragma warning disable 0169
	static Delegate GetInitHandler () => cb_init ?? (cb_init = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Init));

	[global::System.Diagnostics.CodeAnalysis.SuppressMessage (
			"CodeQuality", "IDE0051",
			Justification = "Never called from managed code, but must " +
			"exist for Android callbacks.")]
	static void n_Init (IntPtr jnienv, IntPtr native__this)
	{
		AirshipComponent __this = global::Java.Lang.Object.GetObject<ElnoNix.AirshipComponent> (jnienv, native__this,  JniHandleOwnership.DoNotTransfer)!;
		__this.Init ();
	}

	/// <summary>
	/// The Register attribute names GetInitHandler as the source of the native callback for Java
	/// init.
	/// </summary>
	[global::Android.Runtime.Register ("init", "()V", "GetInitHandler")]
	protected virtual void Init ()
	{
		if (id_init == IntPtr.Zero)
			id_init = JNIEnv.GetMethodID (class_ref, "init", "()V");
		try {

			// With an exact type match, the virtual Java call reaches the real implementation. A
			// managed subclass that overrides Init and calls base.Init would otherwise be
			// re-entered through Java's virtual dispatch, so the non-virtual call targets
			// ThresholdClass's own init instead.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_init);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, global::Android.Runtime.JNIEnv.GetMethodID (ThresholdClass, "init", "()V"));
		} finally {
		}
	}

	[global::System.Diagnostics.CodeAnalysis.SuppressMessage (
			"CodeQuality", "IDE0051",
			Justification = "Never called from managed code, but must " +
			"exist for Android callbacks.")]
	static Delegate cb_tearDown;
#pragma warning restore 0169
	/// <summary>
	/// Cached method ID of tearDown, set on the first managed TearDown call.
	/// </summary>
	static IntPtr id_tearDown;
	// This method is represented in the Java metadata as:
	//   protected void tearDown()
        //
	// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix']/class[@name='AirshipComponent']/method[@name='tearDown' and count(parameter)=0]"
#pragma warning disable 0169
	static Delegate GetTearDownHandler () => cb_tearDown ?? (cb_tearDown = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_TearDown));

	[global::System.Diagnostics.CodeAnalysis.SuppressMessage (
			"CodeQuality", "IDE0051",
			Justification = "Never called from managed code, but must " +
			"exist for Android callbacks.")]
	static void n_TearDown (IntPtr jnienv, IntPtr native__this)
	{
		AirshipComponent __this = global::Java.Lang.Object.GetObject<ElnoNix.AirshipComponent> (jnienv, native__this,  JniHandleOwnership.DoNotTransfer)!;
		// Dispatches virtually, so a managed override of TearDown handles Java's tearDown call.
		__this.TearDown ();
	}

	[global::Android.Runtime.Register ("tearDown", "()V", "GetTearDownHandler")]
	protected virtual void TearDown ()
	{
		if (id_tearDown == IntPtr.Zero)
			id_tearDown = JNIEnv.GetMethodID (class_ref, "tearDown", "()V");
		try {

			// Same virtual or non-virtual choice as Init; the non-virtual branch resolves the
			// method ID on each call rather than using id_tearDown.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_tearDown);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, global::Android.Runtime.JNIEnv.GetMethodID (ThresholdClass, "tearDown", "()V"));
		} finally {
		}
	}

	protected AirshipComponent (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}

	// Metadata.xml XPath constructor reference: path="/api/package[@name='com.elnonix']/class[@name='AirshipComponent']/constructor[@name='AirshipComponent' and count(parameter)=0]"
	[Register (".ctor", "()V", "")]
	public AirshipComponent () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	{
		if (Handle != IntPtr.Zero)
			return;

		try {
			// AirshipComponent is abstract, so GetType() here is a subclass and the Java object is
			// built from that subclass's registered class.
			if (GetType () != typeof (AirshipComponent)) {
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

	/// <summary>
	/// Resolves com/elnonix/AirshipComponent once and caches it in java_class_handle.
	/// </summary>
	internal static new IntPtr class_ref => JNIEnv.FindClass ("com/elnonix/AirshipComponent", ref java_class_handle);

	protected override IntPtr ThresholdClass => class_ref;

	protected override global::System.Type ThresholdType => typeof (AirshipComponent);
}

/// <summary>
/// Concrete subclass so that a Java AirshipComponent object can be wrapped by a managed peer from a
/// raw handle.
/// </summary>
[global::Android.Runtime.Register ("com/elnonix/AirshipComponent", DoNotGenerateAcw=true)]
internal class AirshipComponentInvoker : AirshipComponent {

	public AirshipComponentInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

	/// <summary>
	/// Returning the invoker's type means its instances take the virtual-call branch in Init and
	/// TearDown, reaching the wrapped Java object's implementation.
	/// </summary>
	protected override global::System.Type ThresholdType {
		get { return typeof (AirshipComponentInvoker); }
	}
}
}
