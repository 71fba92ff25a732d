// Stand-in for Xamarin.Android's JavaList/JavaSet/JavaCollection/JavaDictionary conversions: copy between .NET collections and stand-in java.util objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Android.Runtime
{
	static class JavaConvert
	{
		internal static object ToJava (object v) => v switch {
			null => null,
			IJavaObject j => JavaSide.Get (j.Handle),
			string s => JavaSide.New ("java/lang/String", s),
			_ => JavaSide.New (v is bool ? "java/lang/Boolean" : v is int ? "java/lang/Integer" : v is long ? "java/lang/Long" : "java/lang/Double", v),
		};

		/// <summary>Strings and boxes become their values, other Java objects their managed peers.</summary>
		internal static object FromJava (object v, Type t)
		{
			if (!(v is JObject o))
				return v;
			if (o.Value != null && !typeof (IJavaObject).IsAssignableFrom (t))
				return o.Value;
			return Java.Lang.Object.GetObject (o.Handle, JniHandleOwnership.DoNotTransfer, typeof (IJavaObject).IsAssignableFrom (t) ? t : typeof (Java.Lang.Object));
		}

		internal static IEnumerable<T> Items<T> (IntPtr handle) => JavaSide.Get (handle)?.Items?.Select (i => (T) FromJava (i, typeof (T)));

		internal static IntPtr Collection (string className, IEnumerable items)
		{
			if (items == null)
				return IntPtr.Zero;
			var c = JavaSide.New (className);
			c.Items.AddRange (items.Cast<object> ().Select (ToJava));
			return c.Handle;
		}

		internal static IntPtr Map (IEnumerable<KeyValuePair<object, object>> entries)
		{
			if (entries == null)
				return IntPtr.Zero;
			var m = JavaSide.New ("java/util/HashMap");
			foreach (var e in entries)
				m.Map [ToJava (e.Key)] = ToJava (e.Value);
			return m.Handle;
		}
	}

	/// <summary>
	/// Only the static conversions exist here, and FromJniHandle returns a detached copy, unlike
	/// Xamarin.Android, where JavaList, JavaSet, JavaCollection and JavaDictionary wrap the Java
	/// collection so edits reach it.
	/// </summary>
	public class JavaList<T>
	{
		public static IList<T> FromJniHandle (IntPtr handle, JniHandleOwnership transfer) => JavaConvert.Items<T> (handle)?.ToList ();

		public static IntPtr ToLocalJniHandle (IList<T> items) => JavaConvert.Collection ("java/util/ArrayList", items);
	}

	public class JavaSet<T>
	{
		public static ICollection<T> FromJniHandle (IntPtr handle, JniHandleOwnership transfer) => JavaConvert.Items<T> (handle)?.ToHashSet ();

		public static IntPtr ToLocalJniHandle (ICollection<T> items) => JavaConvert.Collection ("java/util/HashSet", items?.Distinct ());
	}

	public class JavaCollection<T>
	{
		public static ICollection<T> FromJniHandle (IntPtr handle, JniHandleOwnership transfer) => JavaConvert.Items<T> (handle)?.ToList ();

		public static IntPtr ToLocalJniHandle (ICollection<T> items) => JavaConvert.Collection ("java/util/ArrayList", items);
	}

	public class JavaDictionary
	{
		public static IDictionary FromJniHandle (IntPtr handle, JniHandleOwnership transfer) => JavaSide.Get (handle)?.Map?.ToDictionary (
				e => JavaConvert.FromJava (e.Key, typeof (object)), e => JavaConvert.FromJava (e.Value, typeof (object)));

		public static IntPtr ToLocalJniHandle (IDictionary dictionary) => JavaConvert.Map (dictionary?.Cast<DictionaryEntry> ().Select (e => new KeyValuePair<object, object> (e.Key, e.Value)));
	}

	public class JavaDictionary<K, V>
	{
		public static IntPtr ToLocalJniHandle (IDictionary<K, V> dictionary) => JavaConvert.Map (dictionary?.Select (e => new KeyValuePair<object, object> (e.Key, e.Value)));
	}
}
