/*
 * Exposes an abstract Java notification factory to .NET. Subclasses implement CreateNotification
 * and GetNextId, and Java calls reach them through n_ callbacks whose delegates the Get…Handler
 * methods build once and cache. The Context getter calls the Java getContext method, making a
 * virtual or nonvirtual call depending on the runtime type. NotificationFactoryInvoker is a
 * non-abstract subclass registered under the same Java class name, with its own threshold type.
 */
using System;
using Android.Runtime;

namespace ElnoNix.Push.Notifications {

	[Register ("com/elnonix/push/notifications/NotificationFactory", DoNotGenerateAcw=true)]
	public abstract class NotificationFactory : Java.Lang.Object {

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/elnonix/push/notifications/NotificationFactory", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override Type ThresholdType {
			get { return typeof (NotificationFactory); }
		}

		static IntPtr id_ctor_Landroid_content_Context_;
		static IntPtr id_createNotificationActionsExtender_Lcom_elnonix_push_PushMessage_I;
		static IntPtr id_createNotificationStyle_Lcom_elnonix_push_PushMessage_;
		static IntPtr id_createPublicVersionNotification_Lcom_elnonix_push_PushMessage_I;
		static IntPtr id_createWearableExtender_Lcom_elnonix_push_PushMessage_I;

		/// <summary>
		/// Wraps an existing Java factory; transfer says who owns the reference.
		/// </summary>
		protected NotificationFactory (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static Delegate cb_getContext;
		static Delegate GetGetContextHandler ()
		{
			if (cb_getContext == null)
				cb_getContext = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_GetContext));
			return cb_getContext;
		}

		/// <summary>
		/// Called from Java for getContext: finds the .NET wrapper and returns its Context, which
		/// may be overridden, as a local JNI reference.
		/// </summary>
		static IntPtr n_GetContext (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<NotificationFactory> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Context);
		}

		static IntPtr id_getContext;
		public virtual Android.Content.Context Context {
			[Register ("getContext", "()Landroid/content/Context;", "GetGetContextHandler")]
			get {
				if (id_getContext == IntPtr.Zero)
					id_getContext = JNIEnv.GetMethodID (class_ref, "getContext", "()Landroid/content/Context;");
				try {
					// Exact type makes a virtual call; a .NET subclass calls Java's getContext
					// nonvirtually so its own override is not re-entered.
					if (GetType () == ThresholdType)
						return Java.Lang.Object.GetObject<Android.Content.Context> (JNIEnv.CallObjectMethod (Handle, id_getContext), JniHandleOwnership.TransferLocalRef);
					else
						return Java.Lang.Object.GetObject<Android.Content.Context> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getContext", "()Landroid/content/Context;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_createNotification_Lcom_elnonix_push_PushMessage_I;
		static Delegate GetCreateNotification_Lcom_elnonix_push_PushMessage_IHandler ()
		{
			if (cb_createNotification_Lcom_elnonix_push_PushMessage_I == null)
				cb_createNotification_Lcom_elnonix_push_PushMessage_I = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr, int, IntPtr> (n_CreateNotification_Lcom_elnonix_push_PushMessage_I));
			return cb_createNotification_Lcom_elnonix_push_PushMessage_I;
		}

		/// <summary>
		/// Wraps the Java message without taking its reference, passes the int argument unchanged,
		/// and returns the Notification built by the .NET implementation as a local reference.
		/// </summary>
		static IntPtr n_CreateNotification_Lcom_elnonix_push_PushMessage_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
		{
			var __this = Java.Lang.Object.GetObject<NotificationFactory> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = Java.Lang.Object.GetObject<PushMessage> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.CreateNotification (p0, p1));
			return __ret;
		}

		/// <summary>
		/// Java's createNotification reaches this abstract method through the handler named in the
		/// Register attribute.
		/// </summary>
		[Register ("createNotification", "(Lcom/elnonix/push/PushMessage;I)Landroid/app/Notification;", "GetCreateNotification_Lcom_elnonix_push_PushMessage_IHandler")]
		public abstract Android.App.Notification CreateNotification (PushMessage p0, int p1);

		static Delegate cb_getNextId_Lcom_elnonix_push_PushMessage_;
		static Delegate GetGetNextId_Lcom_elnonix_push_PushMessage_Handler ()
		{
			if (cb_getNextId_Lcom_elnonix_push_PushMessage_ == null)
				cb_getNextId_Lcom_elnonix_push_PushMessage_ = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr, int> (n_GetNextId_Lcom_elnonix_push_PushMessage_));
			return cb_getNextId_Lcom_elnonix_push_PushMessage_;
		}

		/// <summary>
		/// The int result goes straight back to Java, so no reference conversion is needed.
		/// </summary>
		static int n_GetNextId_Lcom_elnonix_push_PushMessage_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = Java.Lang.Object.GetObject<NotificationFactory> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = Java.Lang.Object.GetObject<PushMessage> (native_p0, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.GetNextId (p0);
			return __ret;
		}

		[Register ("getNextId", "(Lcom/elnonix/push/PushMessage;)I", "GetGetNextId_Lcom_elnonix_push_PushMessage_Handler")]
		public abstract int GetNextId (PushMessage p0);
	}

	[Register ("com/elnonix/push/notifications/NotificationFactory", DoNotGenerateAcw=true)]
	internal partial class NotificationFactoryInvoker : NotificationFactory {

		public NotificationFactoryInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		/// <summary>
		/// Returning the invoker's own type means GetType() equals ThresholdType for invoker
		/// instances, so inherited getters such as Context take the virtual-call branch.
		/// </summary>
		protected override Type ThresholdType {
			get { return typeof (NotificationFactoryInvoker); }
		}

		static IntPtr id_createNotification_Lcom_elnonix_push_PushMessage_I;
		static IntPtr id_getNextId_Lcom_elnonix_push_PushMessage_;
	}
}
