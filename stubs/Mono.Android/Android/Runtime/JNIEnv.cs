// Stand-in for Xamarin.Android's JNIEnv: the JNI calls binding code makes, answered by the stand-in Java side (JavaSide). References are plain handles, so there is nothing to free.
using System;
using System.Linq;

namespace Android.Runtime
{
	public static unsafe class JNIEnv
	{
		public static IntPtr FindClass (string classname) => JavaSide.Class (classname).Handle;

		public static IntPtr FindClass (string className, ref IntPtr cachedJniClassHandle)
		{
			if (cachedJniClassHandle == IntPtr.Zero)
				cachedJniClassHandle = FindClass (className);
			return cachedJniClassHandle;
		}

		public static IntPtr GetMethodID (IntPtr kls, string name, string signature) => JavaSide.Method (kls, name, signature, false);

		public static IntPtr GetStaticMethodID (IntPtr kls, string name, string signature) => JavaSide.Method (kls, name, signature, true);

		public static IntPtr GetFieldID (IntPtr kls, string name, string signature) => JavaSide.Method (kls, name, signature, false);

		public static IntPtr GetObjectField (IntPtr jobject, IntPtr jfieldID) => JavaSide.Ref (JavaSide.Field (jobject, jfieldID));

		public static void SetField (IntPtr jobject, IntPtr jfieldID, IntPtr val) => JavaSide.SetField (jobject, jfieldID, val);

		public static IntPtr GetObjectClass (IntPtr jobject) => JavaSide.Get (jobject)?.Class?.Handle ?? IntPtr.Zero;

		public static bool IsInstanceOf (IntPtr obj, IntPtr clazz) => JavaSide.IsInstance (obj, clazz);

		public static string GetClassNameFromInstance (IntPtr jobject) => JavaSide.Get (jobject)?.Class?.Name.Replace ('/', '.');

		/// <summary>
		/// Gives back the same handle, unlike JNI, whose NewGlobalRef returns a new global
		/// reference that can differ from the local one.
		/// </summary>
		public static IntPtr NewGlobalRef (IntPtr jobject) => jobject;

		public static void DeleteGlobalRef (IntPtr jobject)
		{
		}

		public static void DeleteLocalRef (IntPtr jobject)
		{
		}

		public static IntPtr ToLocalJniHandle (IJavaObject value) => value == null ? IntPtr.Zero : value.Handle;

		public static IntPtr NewString (string text) => text == null ? IntPtr.Zero : JavaSide.New ("java/lang/String", text).Handle;

		/// <summary>
		/// The ownership argument is ignored here, unlike Xamarin.Android, which frees a local
		/// reference passed with TransferLocalRef.
		/// </summary>
		public static string GetString (IntPtr value, JniHandleOwnership transfer) => JavaSide.Get (value)?.Value as string;

		public static IntPtr NewArray (int [] array)
		{
			if (array == null)
				return IntPtr.Zero;
			var a = JavaSide.New ("[I");
			a.Items.AddRange (array.Cast<object> ());
			return a.Handle;
		}

		public static Array GetArray (IntPtr array_ptr, JniHandleOwnership transfer, Type element_type)
		{
			var items = JavaSide.Get (array_ptr)?.Items;
			if (items == null)
				return null;
			var a = Array.CreateInstance (element_type, items.Count);
			for (int i = 0; i < items.Count; i++)
				a.SetValue (Convert.ChangeType (items [i], element_type), i);
			return a;
		}

		public static void CopyArray (IntPtr src, int [] dest)
		{
			var items = JavaSide.Get (src)?.Items;
			for (int i = 0; items != null && i < dest.Length && i < items.Count; i++)
				dest [i] = Convert.ToInt32 (items [i]);
		}

		public static IntPtr StartCreateInstance (IntPtr jclass, IntPtr constructorId, JValue* constructorParameters) => JavaSide.Create (jclass, constructorId, constructorParameters);

		public static IntPtr StartCreateInstance (IntPtr jclass, IntPtr constructorId, params JValue [] constructorParameters)
		{
			fixed (JValue* p = constructorParameters)
				return StartCreateInstance (jclass, constructorId, p);
		}

		/// <summary>A Java peer for a managed subclass: an object of the type's own Java class, whose superclass is its base type's class.</summary>
		public static IntPtr StartCreateInstance (Type type, string jniCtorSignature, JValue* constructorParameters)
		{
			IntPtr jclass = JavaSide.ClassOf (type).Handle;
			return JavaSide.Create (jclass, GetMethodID (jclass, "<init>", jniCtorSignature), constructorParameters);
		}

		public static IntPtr StartCreateInstance (Type type, string jniCtorSignature, params JValue [] constructorParameters)
		{
			fixed (JValue* p = constructorParameters)
				return StartCreateInstance (type, jniCtorSignature, p);
		}

		public static IntPtr StartCreateInstance (string jniClassName, string jniCtorSignature, JValue* constructorParameters)
		{
			IntPtr jclass = FindClass (jniClassName);
			return JavaSide.Create (jclass, GetMethodID (jclass, "<init>", jniCtorSignature), constructorParameters);
		}

		public static IntPtr StartCreateInstance (string jniClassName, string jniCtorSignature, params JValue [] constructorParameters)
		{
			fixed (JValue* p = constructorParameters)
				return StartCreateInstance (jniClassName, jniCtorSignature, p);
		}

		// The stand-in objects are complete once started; the constructor values are kept then.
		public static void FinishCreateInstance (IntPtr instance, string jniCtorSignature, JValue* constructorParameters)
		{
		}

		public static void FinishCreateInstance (IntPtr instance, string jniCtorSignature, params JValue [] constructorParameters)
		{
		}

		public static void FinishCreateInstance (IntPtr instance, IntPtr jclass, IntPtr constructorId, JValue* constructorParameters)
		{
		}

		public static void FinishCreateInstance (IntPtr instance, IntPtr jclass, IntPtr constructorId, params JValue [] constructorParameters)
		{
		}

		public static IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => JavaSide.Ref (JavaSide.Call (jobject, jmethod, parms));

		public static IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod, params JValue [] parms)
		{
			fixed (JValue* p = parms)
				return CallObjectMethod (jobject, jmethod, p);
		}

		/// <summary>
		/// The class argument is ignored, so the call dispatches as a virtual one, unlike JNI's
		/// nonvirtual calls, which run the named class's implementation rather than an override;
		/// the other CallNonvirtual overloads below do the same.
		/// </summary>
		public static IntPtr CallNonvirtualObjectMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => CallObjectMethod (jobject, jmethod, parms);

		public static IntPtr CallNonvirtualObjectMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue [] parms) => CallObjectMethod (jobject, jmethod, parms);

		public static IntPtr CallStaticObjectMethod (IntPtr jclass, IntPtr jmethod, JValue* parms) => CallObjectMethod (jclass, jmethod, parms);

		public static IntPtr CallStaticObjectMethod (IntPtr jclass, IntPtr jmethod, params JValue [] parms) => CallObjectMethod (jclass, jmethod, parms);

		public static void CallVoidMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => JavaSide.Call (jobject, jmethod, parms);

		public static void CallVoidMethod (IntPtr jobject, IntPtr jmethod, params JValue [] parms)
		{
			fixed (JValue* p = parms)
				CallVoidMethod (jobject, jmethod, p);
		}

		public static void CallNonvirtualVoidMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => CallVoidMethod (jobject, jmethod, parms);

		public static void CallNonvirtualVoidMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue [] parms) => CallVoidMethod (jobject, jmethod, parms);

		public static void CallStaticVoidMethod (IntPtr jclass, IntPtr jmethod, JValue* parms) => CallVoidMethod (jclass, jmethod, parms);

		public static void CallStaticVoidMethod (IntPtr jclass, IntPtr jmethod, params JValue [] parms) => CallVoidMethod (jclass, jmethod, parms);

		public static bool CallBooleanMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => JavaSide.Call (jobject, jmethod, parms) is true;

		public static bool CallBooleanMethod (IntPtr jobject, IntPtr jmethod, params JValue [] parms)
		{
			fixed (JValue* p = parms)
				return CallBooleanMethod (jobject, jmethod, p);
		}

		public static bool CallNonvirtualBooleanMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => CallBooleanMethod (jobject, jmethod, parms);

		public static bool CallNonvirtualBooleanMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue [] parms) => CallBooleanMethod (jobject, jmethod, parms);

		public static int CallIntMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => JavaSide.Call (jobject, jmethod, parms) is int i ? i : 0;

		public static int CallIntMethod (IntPtr jobject, IntPtr jmethod, params JValue [] parms)
		{
			fixed (JValue* p = parms)
				return CallIntMethod (jobject, jmethod, p);
		}

		public static int CallNonvirtualIntMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => CallIntMethod (jobject, jmethod, parms);

		public static int CallNonvirtualIntMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue [] parms) => CallIntMethod (jobject, jmethod, parms);
	}
}
