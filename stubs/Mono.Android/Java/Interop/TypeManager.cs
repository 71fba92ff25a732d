// Stand-in for Xamarin.Android's Java.Interop.TypeManager: maps Java class names to managed types through each assembly's __TypeRegistrations.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Runtime;

namespace Java.Interop
{
	public static class TypeManager
	{
		static readonly List<KeyValuePair<string, Converter<string, Type>>> packages = new List<KeyValuePair<string, Converter<string, Type>>> ();
		static readonly HashSet<Assembly> registered = new HashSet<Assembly> ();
		static Dictionary<string, Type> own;

		public static void RegisterPackages (string [] packages, Converter<string, Type> [] lookups)
		{
			lock (TypeManager.packages)
				for (int i = 0; i < packages.Length; i++)
					TypeManager.packages.Add (new KeyValuePair<string, Converter<string, Type>> (packages [i], lookups [i]));
		}

		/// <summary>The managed name for a Java class in a "javaName:Managed.Name" table, nested types with '+'; read through, so the table's order does not matter.</summary>
		public static string LookupTypeMapping (string [] mappings, string javaType)
		{
			var entry = mappings.FirstOrDefault (m => m.Length > javaType.Length && m [javaType.Length] == ':' && m.StartsWith (javaType, StringComparison.Ordinal));
			return entry?.Substring (javaType.Length + 1).Replace ('/', '+');
		}

		internal static Type GetJavaToManagedType (string javaClass)
		{
			// As the runtime does when an assembly loads: it registers its packages once.
			lock (registered)
				foreach (var asm in AppDomain.CurrentDomain.GetAssemblies ().Where (registered.Add))
					asm.GetType ("Java.Interop.__TypeRegistrations")?.GetMethod ("RegisterPackages")?.Invoke (null, null);
			string package = javaClass.Substring (0, System.Math.Max (0, javaClass.LastIndexOf ('/')));
			lock (packages)
				foreach (var p in packages)
					if (p.Key == package && p.Value (javaClass) is Type t)
						return t;
			// This assembly's own classes carry their Java names in [Register].
			own ??= typeof (TypeManager).Assembly.GetTypes ().Where (t => t.IsClass && t.IsDefined (typeof (RegisterAttribute), false))
				.GroupBy (t => t.GetCustomAttribute<RegisterAttribute> ().Name).ToDictionary (g => g.Key, g => g.First ());
			return own.TryGetValue (javaClass, out var type) ? type : null;
		}
	}
}
