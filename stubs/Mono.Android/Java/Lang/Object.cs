// Stand-in for Xamarin.Android's Java.Lang.Object: the root of every Java peer; its Handle indexes the stand-in Java side (Android.Runtime.JavaSide). Not the real runtime.
using System;
using System.Reflection;
using Android.Runtime;

namespace Java.Lang
{
	[Register ("java/lang/Object", DoNotGenerateAcw = true)]
	public partial class Object : IJavaObject, IDisposable
	{
		IntPtr handle;
		bool peerOnFirstUse;

		/// <summary>A managed object whose Java peer is made the first time its Handle is used.</summary>
		public Object ()
		{
			peerOnFirstUse = true;
		}

		public Object (IntPtr handle, JniHandleOwnership transfer)
		{
			SetHandle (handle, transfer);
		}

		public IntPtr Handle {
			get {
				if (peerOnFirstUse)
					SetHandle (JavaSide.NewPeer (this), JniHandleOwnership.TransferLocalRef);
				return handle;
			}
		}

		protected virtual IntPtr ThresholdClass => JNIEnv.FindClass ("java/lang/Object");

		protected virtual System.Type ThresholdType => typeof (Object);

		/// <summary>Binds this wrapper to a Java object; the first wrapper bound to it becomes its managed peer.</summary>
		protected void SetHandle (IntPtr value, JniHandleOwnership transfer)
		{
			peerOnFirstUse = false;
			handle = value;
			JavaSide.SetPeer (value, this);
		}

		public void Dispose ()
		{
			Dispose (true);
			GC.SuppressFinalize (this);
		}

		/// <summary>Unbinds the wrapper; the Java object stays for whatever still refers to it.</summary>
		protected virtual void Dispose (bool disposing)
		{
			JavaSide.SetPeer (handle, null, this);
			handle = IntPtr.Zero;
		}

		public static T GetObject<T> (IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
		{
			return (T) GetObject (handle, transfer, typeof (T));
		}

		public static T GetObject<T> (IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
		{
			return (T) GetObject (handle, transfer, typeof (T));
		}

		/// <summary>
		/// The managed peer of a Java object; without one, a new wrapper of the type the type
		/// registrations give for its class (or the wanted type), an abstract class or interface
		/// through its Invoker, made with its (IntPtr, JniHandleOwnership) constructor.
		/// </summary>
		internal static IJavaObject GetObject (IntPtr handle, JniHandleOwnership transfer, System.Type type)
		{
			var o = JavaSide.Get (handle);
			if (o == null)
				return null;
			if (type.IsInstanceOfType (o.Peer))
				return o.Peer;
			var t = JavaSide.ManagedType (handle, type);
			if (t.IsInterface || t.IsAbstract)
				t = t.Assembly.GetType (t.FullName + "Invoker", true);
			return (IJavaObject) Activator.CreateInstance (t, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object [] { handle, transfer }, null);
		}
	}
}
