/*
 * Binds a Java system notification factory as a subclass of DefaultNotificationFactory, with its
 * own cached class reference and threshold type so inherited getters pick virtual or nonvirtual
 * JNI calls correctly, and exposes only a handle-wrapping constructor.
 */
using System;
using Android.Runtime;

namespace ElnoNix.Push.Notifications {

	[Register ("com/elnonix/push/notifications/SystemNotificationFactory", DoNotGenerateAcw=true)]
	public class SystemNotificationFactory : DefaultNotificationFactory {

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/elnonix/push/notifications/SystemNotificationFactory", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override Type ThresholdType {
			get { return typeof (SystemNotificationFactory); }
		}

		static IntPtr id_ctor_Landroid_content_Context_;

		protected SystemNotificationFactory (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
