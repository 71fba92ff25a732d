/*
 * Connects an abstract Java event class with managed code in both directions. Managed subclasses
 * override Type and EventData. When Java calls getType or getEventData on one of them, the handler
 * named in each Register attribute supplies a cached delegate to n_GetType or n_GetEventData,
 * which finds the managed peer and returns its value as a JNI handle. Java events with no managed
 * subclass are wrapped in EventInvoker, which calls the Java getters instead. Both types reach the
 * Java class through the shared class_ref.
 */
using System;
using Android.Runtime;

namespace ElnoNix.Analytics {

/// <summary>
/// Base of the analytics events.
/// </summary>
[global::Android.Runtime.Register ("com/elnonix/analytics/Event", DoNotGenerateAcw=true)]
public abstract partial class Event : global::Java.Lang.Object {
	/// <summary>
	/// JNIEnv.FindClass fills this on the first use of class_ref and returns it on later uses.
	/// EventInvoker reads the same class_ref.
	/// </summary>
	internal static IntPtr java_class_handle;
	internal static IntPtr class_ref => JNIEnv.FindClass ("com/elnonix/analytics/Event", ref java_class_handle);

	protected override IntPtr ThresholdClass => class_ref;

	protected override global::System.Type ThresholdType => typeof (Event);

	protected Event (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}

	static Delegate cb_getEventData;
#pragma warning disable 0169
	/// <summary>
	/// The delegate is built on the first call and kept in a static field. Later registrations get
	/// the same instance, and the static field keeps it reachable while Java may call it.
	/// </summary>
	static Delegate GetGetEventDataHandler () => cb_getEventData ?? (cb_getEventData = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetEventData));

	static IntPtr n_GetEventData (IntPtr jnienv, IntPtr native__this)
	{
		// DoNotTransfer is used because the this-reference belongs to the Java caller, so the peer
		// lookup must neither take it over nor delete it.
		Event __this = global::Java.Lang.Object.GetObject<ElnoNix.Analytics.Event> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		return JNIEnv.ToLocalJniHandle (__this.EventData);
	}
#pragma warning restore 0169

	protected abstract global::ElnoNix.Json.JsonMap EventData {
		[Register ("getEventData", "()Lcom/elnonix/json/JsonMap;", "GetGetEventDataHandler")] get;
	}

	static Delegate cb_getType;
#pragma warning disable 0169
	static Delegate GetGetTypeHandler () => cb_getType ?? (cb_getType = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetType));

	static IntPtr n_GetType (IntPtr jnienv, IntPtr native__this)
	{
		Event __this = global::Java.Lang.Object.GetObject<ElnoNix.Analytics.Event> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		// The managed Type value is converted into a new Java string, and that string becomes the
		// JNI return value.
		return JNIEnv.NewString (__this.Type);
	}
#pragma warning restore 0169

	public abstract string Type {
		[Register ("getType", "()Ljava/lang/String;", "GetGetTypeHandler")] get;
	}
}

/// <summary>
/// Wraps Java events that have no more specific managed type.
/// </summary>
[global::Android.Runtime.Register ("com/elnonix/analytics/Event", DoNotGenerateAcw=true)]
internal class EventInvoker : Event {

	public EventInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

	protected override global::System.Type ThresholdType => typeof (EventInvoker);

	static IntPtr id_getEventData;
	protected override unsafe global::ElnoNix.Json.JsonMap EventData {
		[Register ("getEventData", "()Lcom/elnonix/json/JsonMap;", "")]
		get {
			// The method ID is resolved on the first call and then shared by every EventInvoker
			// instance through the static field.
			if (id_getEventData == IntPtr.Zero)
				id_getEventData = JNIEnv.GetMethodID (class_ref, "getEventData", "()Lcom/elnonix/json/JsonMap;");
			return global::Java.Lang.Object.GetObject<global::ElnoNix.Json.JsonMap> (JNIEnv.CallObjectMethod (Handle, id_getEventData), JniHandleOwnership.TransferLocalRef);
		}
	}

	static IntPtr id_getType;
	public override unsafe string Type {
		[Register ("getType", "()Ljava/lang/String;", "")]
		get {
			if (id_getType == IntPtr.Zero)
				id_getType = JNIEnv.GetMethodID (class_ref, "getType", "()Ljava/lang/String;");
			return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getType), JniHandleOwnership.TransferLocalRef);
		}
	}
}
}
