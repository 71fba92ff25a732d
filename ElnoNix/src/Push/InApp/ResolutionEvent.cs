/*
 * Binds the Java in-app message resolution event to managed code as a subclass of the analytics
 * Event binding. Each property getter looks up its Java method ID on first use and keeps it in a
 * static field. It then calls that method on the wrapped Java instance through JNI and turns the
 * returned reference into a managed JsonMap or string. Every lookup goes through class_ref, which
 * finds the Java class once and caches its handle.
 */
using System;
using Android.Runtime;

namespace ElnoNix.Push.InApp {
	
	
	// Metadata.xml XPath class reference: path="/api/package[@name='com.elnonix.push.iam']/class[@name='ResolutionEvent']"
	[global::Android.Runtime.Register("com/elnonix/push/iam/ResolutionEvent", DoNotGenerateAcw=true)]
	public class ResolutionEvent : global::ElnoNix.Analytics.Event {
		internal static new System.IntPtr java_class_handle;
		internal static new System.IntPtr class_ref {
			get {
				// FindClass fills java_class_handle on the first read and returns the stored
				// handle afterwards, so later reads skip the class lookup.
				return global::Android.Runtime.JNIEnv.FindClass ("com/elnonix/push/iam/ResolutionEvent", ref java_class_handle);
			}
		}

		protected override System.IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ResolutionEvent); }
		}

		/// <summary>
		/// Wraps an existing Java object; transfer says whether this wrapper takes over the JNI
		/// reference it is handed.
		/// </summary>
		protected ResolutionEvent (System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : 
				base (javaReference, transfer)
		{
		}

		static System.IntPtr id_getEventData;
		protected override global::ElnoNix.Json.JsonMap EventData {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push.iam']/class[@name='ResolutionEvent']/method[@name='getEventData' and count(parameter)=0]"
			[Register ("getEventData", "()Lcom/elnonix/json/JsonMap;", "GetGetEventDataHandler")]
			get {
				if (id_getEventData == IntPtr.Zero)
					id_getEventData = JNIEnv.GetMethodID (class_ref, "getEventData", "()Lcom/elnonix/json/JsonMap;");
				try {

					// TransferLocalRef lets the JsonMap wrapper take over the local reference
					// returned by the call, so it is released with the wrapper rather than left
					// behind.
					return global::Java.Lang.Object.GetObject<global::ElnoNix.Json.JsonMap> (JNIEnv.CallObjectMethod  (Handle, id_getEventData), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}
	
		static System.IntPtr id_getType;
		public override unsafe string Type {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.elnonix.push.iam']/class[@name='ResolutionEvent']/method[@name='getType' and count(parameter)=0]"
			[Register ("getType", "()Ljava/lang/String;", "GetGetTypeHandler")]
			get {
				if (id_getType == IntPtr.Zero)
					id_getType = JNIEnv.GetMethodID (class_ref, "getType", "()Ljava/lang/String;");
				try {

					// GetString copies the Java string into a managed string, and TransferLocalRef
					// makes it release the local reference afterwards.
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getType), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}
		
		static IntPtr id_createButtonClickedResolutionEvent_Landroid_content_Context_Lcom_elnonix_push_iam_InAppMessage_Lcom_elnonix_push_notifications_NotificationActionButton_J;
		static IntPtr id_createClickedResolutionEvent_Lcom_elnonix_push_iam_InAppMessage_J;
		static IntPtr id_createDirectOpenResolutionEvent_Lcom_elnonix_push_iam_InAppMessage_;
		static IntPtr id_createExpiredResolutionEvent_Lcom_elnonix_push_iam_InAppMessage_;
		static IntPtr id_createReplacedResolutionEvent_Lcom_elnonix_push_iam_InAppMessage_Lcom_elnonix_push_iam_InAppMessage_;
		static IntPtr id_createTimedOutResolutionEvent_Lcom_elnonix_push_iam_InAppMessage_J;
		static IntPtr id_createUserDismissedResolutionEvent_Lcom_elnonix_push_iam_InAppMessage_J;
	}
}
