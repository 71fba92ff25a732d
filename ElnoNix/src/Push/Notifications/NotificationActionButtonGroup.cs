/*
 * Exposes a Java notification action button group and its builder to .NET through JNI. The group's
 * NotificationActionButtons getter calls the Java getNotificationActionButtons method and wraps
 * the returned java.util.List, and Builder.Build calls the Java build method and wraps the group
 * it returns. Each class resolves its Java class reference and method IDs on first use and keeps
 * them in static fields. The n_ methods, with the Get…Handler methods that wrap them as delegates,
 * let Java calls reach .NET overrides of these members.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace ElnoNix.Push.Notifications {	

	[Register ("com/elnonix/push/notifications/NotificationActionButtonGroup", DoNotGenerateAcw=true)]
	public partial class NotificationActionButtonGroup : Java.Lang.Object {

		/// <summary>
		/// Starts at zero; class_ref passes it by ref so the class looked up by FindClass is stored
		/// here and reused on later calls.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/elnonix/push/notifications/NotificationActionButtonGroup", ref java_class_handle);
			}
		}

		/// <summary>
		/// The getters below compare GetType() with ThresholdType to pick virtual or nonvirtual
		/// dispatch, and use ThresholdClass as the target class of the nonvirtual call.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override Type ThresholdType {
			get { return typeof (NotificationActionButtonGroup); }
		}

		/// <summary>
		/// Wraps an existing Java object; transfer tells whether this wrapper takes over the given
		/// JNI reference.
		/// </summary>
		protected NotificationActionButtonGroup (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static Delegate cb_getNotificationActionButtons;
		/// <summary>
		/// Creates the delegate once and then returns the cached one; the name of this method is
		/// given in the Register attribute of the getter so the runtime can find it.
		/// </summary>
		static Delegate GetGetNotificationActionButtonsHandler ()
		{
			if (cb_getNotificationActionButtons == null)
				cb_getNotificationActionButtons = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_GetNotificationActionButtons));
			return cb_getNotificationActionButtons;
		}

		/// <summary>
		/// Called from Java: finds the .NET wrapper for the Java object without taking its
		/// reference, reads the property (which may be a .NET override), and returns the list to
		/// Java as a local JNI reference.
		/// </summary>
		static IntPtr n_GetNotificationActionButtons (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<NotificationActionButtonGroup> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JavaList<NotificationActionButton>.ToLocalJniHandle (__this.NotificationActionButtons);
		}

		static IntPtr id_getNotificationActionButtons;
		public virtual IList<NotificationActionButton> NotificationActionButtons {
			[Register ("getNotificationActionButtons", "()Ljava/util/List;", "GetGetNotificationActionButtonsHandler")]
			get {
				// Zero means the method ID is not yet resolved; after the first lookup the cached
				// ID is reused.
				if (id_getNotificationActionButtons == IntPtr.Zero)
					id_getNotificationActionButtons = JNIEnv.GetMethodID (class_ref, "getNotificationActionButtons", "()Ljava/util/List;");
				try {
					// For an object of exactly this type a virtual call is made; for a .NET
					// subclass the Java method is called nonvirtually on ThresholdClass, so the
					// Java implementation runs instead of dispatching back into the subclass
					// override. TransferLocalRef passes the returned local reference to the list
					// wrapper.
					if (GetType () == ThresholdType)
						return JavaList<NotificationActionButton>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getNotificationActionButtons), JniHandleOwnership.TransferLocalRef);
					else
						return JavaList<NotificationActionButton>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getNotificationActionButtons", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		[Register ("com/elnonix/push/notifications/NotificationActionButtonGroup$Builder", DoNotGenerateAcw=true)]
		public partial class Builder : Java.Lang.Object {

			internal static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/elnonix/push/notifications/NotificationActionButtonGroup$Builder", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override Type ThresholdType {
				get { return typeof (Builder); }
			}

			/// <summary>
			/// Wraps an existing Java builder rather than creating one.
			/// </summary>
			protected Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static IntPtr id_ctor;
			/// <summary>
			/// The base constructor gets IntPtr.Zero, so the Java builder is created here unless a
			/// handle is already present.
			/// </summary>
			[Register (".ctor", "()V", "")]
			public Builder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// A handle that is already set means the Java object exists, so no second instance
				// is created.
				if (Handle != IntPtr.Zero)
					return;

				try {
					// For a .NET subclass, the instance is created from the subclass's own Java
					// type with the no-argument signature; the handle is set between the start and
					// finish calls, which run in that order.
					if (GetType () != typeof (Builder)) {
						SetHandle (
								JNIEnv.StartCreateInstance (GetType (), "()V"),
								JniHandleOwnership.TransferLocalRef);
						JNIEnv.FinishCreateInstance (Handle, "()V");
						return;
					}

					// For this exact type, the cached no-argument <init> ID of the builder class
					// is used instead.
					if (id_ctor == IntPtr.Zero)
						id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
					SetHandle (
							JNIEnv.StartCreateInstance (class_ref, id_ctor),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
				} finally {
				}
			}

			static Delegate cb_addNotificationActionButton_Lcom_elnonix_push_notifications_NotificationActionButton_;
			static IntPtr id_addNotificationActionButton_Lcom_elnonix_push_notifications_NotificationActionButton_;

			static Delegate GetAddNotificationActionButton_Lcom_elnonix_push_notifications_NotificationActionButton_Handler ()
			{
				if (cb_addNotificationActionButton_Lcom_elnonix_push_notifications_NotificationActionButton_ == null)
					cb_addNotificationActionButton_Lcom_elnonix_push_notifications_NotificationActionButton_ = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr, IntPtr> (n_AddNotificationActionButton_Lcom_elnonix_push_notifications_NotificationActionButton_));
				return cb_addNotificationActionButton_Lcom_elnonix_push_notifications_NotificationActionButton_;
			}

			/// <summary>
			/// Called from Java for addNotificationActionButton: wraps both Java references without
			/// taking them, calls the .NET method and returns its result as a local JNI reference.
			/// </summary>
			static IntPtr n_AddNotificationActionButton_Lcom_elnonix_push_notifications_NotificationActionButton_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				var __this = Java.Lang.Object.GetObject<Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				var p0 = Java.Lang.Object.GetObject<NotificationActionButton> (native_p0, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.AddNotificationActionButton (p0));
				return __ret;
			}

			static Delegate cb_build;
			static Delegate GetBuildHandler ()
			{
				if (cb_build == null)
					cb_build = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_Build));
				return cb_build;
			}

			/// <summary>
			/// Called from Java for build: forwards to Build, which may be a .NET override, and
			/// returns the group as a local reference.
			/// </summary>
			static IntPtr n_Build (IntPtr jnienv, IntPtr native__this)
			{
				var __this = Java.Lang.Object.GetObject<Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Build ());
			}

			static IntPtr id_build;
			[Register ("build", "()Lcom/elnonix/push/notifications/NotificationActionButtonGroup;", "GetBuildHandler")]
			public virtual NotificationActionButtonGroup Build ()
			{
				if (id_build == IntPtr.Zero)
					id_build = JNIEnv.GetMethodID (class_ref, "build", "()Lcom/elnonix/push/notifications/NotificationActionButtonGroup;");
				try {
					// Same dispatch rule as the group's list getter; the returned local reference
					// is handed to the new NotificationActionButtonGroup wrapper.
					if (GetType () == ThresholdType)
						return Java.Lang.Object.GetObject<NotificationActionButtonGroup> (JNIEnv.CallObjectMethod (Handle, id_build), JniHandleOwnership.TransferLocalRef);
					else
						return Java.Lang.Object.GetObject<NotificationActionButtonGroup> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "build", "()Lcom/elnonix/push/notifications/NotificationActionButtonGroup;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}
	}
}
