// Stand-in for the Java VM behind JNI: a handle table of generic stand-in Java objects (setters store, getters read back, builders build); not the real runtime, and no SDK behind it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace Android.Runtime
{
	/// <summary>A stand-in Java object: its stored values, plus the text or number of a string or box and the items or entries of an array or java.util collection.</summary>
	class JObject
	{
		public JClass Class;
		public IntPtr Handle;
		public object Value;
		public List<object> Items;
		public Dictionary<object, object> Map;
		public Dictionary<string, object> Fields = new Dictionary<string, object> ();
		/// <summary>For an editor (made by an edit*() call): the object its edits go to, and the edits not yet applied.</summary>
		public JObject Owner;
		public List<Action<JObject>> Pending;
		public Java.Lang.Object Peer;
	}

	sealed class JClass : JObject
	{
		public string Name;
		public JClass Super;
		public Type Managed;
		public JObject Shared;
	}

	sealed class JMethod
	{
		public JClass Class;
		public string Name, Ret;
		public string [] Params;
		public bool Static;
	}

	/// <summary>
	/// The Java side of the JNI stand-in. A call on a stand-in object behaves by its name and signature:
	/// set*/add*/remove* store values (add/remove into the collection named by the plural), get*/is* read
	/// them back (a missing object is made from the return type and kept), a builder call returning the
	/// outer class builds it with the builder's values, a static call returning its own class gives the
	/// class's one shared instance (or, with values, a new object holding them), edit*() gives an editor
	/// whose edits reach its owner on a void call without values (apply), and other calls keep their
	/// values under their type names.
	/// </summary>
	public static class JavaSide
	{
		static readonly object gate = new object ();
		static readonly Dictionary<IntPtr, JObject> objects = new Dictionary<IntPtr, JObject> ();
		static readonly Dictionary<string, JClass> classes = new Dictionary<string, JClass> ();
		static readonly Dictionary<string, IntPtr> methodIds = new Dictionary<string, IntPtr> ();
		static readonly List<JMethod> methods = new List<JMethod> ();
		static readonly JEquality Eq = new JEquality ();
		static long next = 0x10000;

		/// <summary>What the stand-in Java object behind a handle holds under a name: strings and boxes as their values, collections as lists or dictionaries, other objects as their handles.</summary>
		public static object Value (IntPtr handle, string name)
		{
			lock (gate)
				return Get (handle) is JObject o && o.Fields.TryGetValue (name, out var v) ? View (v) : null;
		}

		/// <summary>The stand-in Java object behind a handle as text: class{name=value, ...}.</summary>
		public static string Describe (IntPtr handle)
		{
			lock (gate)
				return Describe (Get (handle), 3);
		}

		static object View (object v) => v switch {
			JObject { Items: not null } o => o.Items.Select (View).ToList (),
			JObject { Map: not null } o => o.Map.ToDictionary (e => View (e.Key), e => View (e.Value)),
			JObject o => o.Value ?? o.Handle,
			_ => v,
		};

		static string Describe (object v, int depth) => v switch {
			null => "null",
			JObject { Items: not null } o => "[" + string.Join (", ", o.Items.Select (i => Describe (i, depth))) + "]",
			JObject { Map: not null } o => "{" + string.Join (", ", o.Map.Select (e => Describe (e.Key, depth) + "=" + Describe (e.Value, depth))) + "}",
			JObject { Value: not null } o => Describe (o.Value, depth),
			JObject o => o.Class.Name.Substring (o.Class.Name.LastIndexOf ('/') + 1) + (depth == 0 || o.Fields.Count == 0 ? "" :
				"{" + string.Join (", ", o.Fields.Select (f => f.Key + "=" + Describe (f.Value, depth - 1))) + "}"),
			bool b => b ? "true" : "false",
			_ => Convert.ToString (v, CultureInfo.InvariantCulture),
		};

		internal static JObject Get (IntPtr handle)
		{
			lock (gate)
				return objects.TryGetValue (handle, out var o) ? o : null;
		}

		internal static IntPtr Ref (object o) => o is JObject j ? j.Handle : IntPtr.Zero;

		static T Add<T> (T o) where T : JObject
		{
			lock (gate)
				objects [o.Handle = (IntPtr) (++next)] = o;
			return o;
		}

		internal static JObject New (string className, object value = null)
		{
			var o = Add (new JObject { Class = Class (className), Value = value });
			if (className.StartsWith ("[") || className.StartsWith ("java/util/")) {
				if (className.Contains ("Map"))
					o.Map = new Dictionary<object, object> (Eq);
				else
					o.Items = new List<object> ();
			}
			return o;
		}

		internal static JClass Class (string name)
		{
			lock (gate) {
				if (!classes.TryGetValue (name, out var c))
					classes [name] = c = Add (new JClass { Name = name });
				return c;
			}
		}

		/// <summary>The Java class of a managed type: its [Register] name, else a generated class under the lower-cased namespace whose superclass is the base type's class.</summary>
		internal static JClass ClassOf (Type type)
		{
			var reg = type.GetCustomAttribute<RegisterAttribute> (false);
			if (reg != null)
				return Class (reg.Name);
			lock (gate) {
				var c = Class ((type.Namespace ?? "").ToLowerInvariant ().Replace ('.', '/') + "/" + type.Name);
				c.Managed ??= type;
				c.Super ??= ClassOf (type.BaseType);
				return c;
			}
		}

		/// <summary>A Java peer for a managed object made without one; boxes carry their values.</summary>
		internal static IntPtr NewPeer (Java.Lang.Object peer)
		{
			return New (ClassOf (peer.GetType ()).Name, peer switch { Java.Lang.Long l => l.Value, Java.Lang.Integer i => i.Value, _ => null }).Handle;
		}

		internal static void SetPeer (IntPtr handle, Java.Lang.Object peer, Java.Lang.Object old = null)
		{
			lock (gate)
				if (Get (handle) is JObject o && o.Peer == old)
					o.Peer = peer;
		}

		internal static bool IsInstance (IntPtr handle, IntPtr jclass)
		{
			var target = Get (jclass) as JClass;
			for (var c = Get (handle)?.Class; c != null; c = c.Super)
				if (c == target)
					return true;
			return target?.Name == "java/lang/Object";
		}

		/// <summary>The managed type for a Java object, walking its class and superclasses through the type registrations, as the runtime does; else the wanted type.</summary>
		internal static Type ManagedType (IntPtr handle, Type wanted)
		{
			for (var c = Get (handle)?.Class; c != null; c = c.Super) {
				var t = c.Managed ?? Java.Interop.TypeManager.GetJavaToManagedType (c.Name);
				if (t != null && wanted.IsAssignableFrom (t))
					return t;
			}
			return wanted;
		}

		internal static IntPtr Method (IntPtr jclass, string name, string sig, bool isStatic)
		{
			lock (gate) {
				var c = (JClass) Get (jclass);
				string key = c.Name + "." + name + sig + isStatic;
				if (methodIds.TryGetValue (key, out var id))
					return id;
				int close = sig.IndexOf (')');
				methods.Add (new JMethod { Class = c, Name = name, Static = isStatic, Ret = sig.Substring (close + 1),
					Params = close < 0 ? new string [0] : Split (sig.Substring (1, close - 1)) });
				return methodIds [key] = (IntPtr) methods.Count;
			}
		}

		static string [] Split (string s)
		{
			var list = new List<string> ();
			for (int i = 0; i < s.Length; ) {
				int start = i;
				while (s [i] == '[')
					i++;
				i = s [i] == 'L' ? s.IndexOf (';', i) + 1 : i + 1;
				list.Add (s.Substring (start, i - start));
			}
			return list.ToArray ();
		}

		static JMethod MethodOf (IntPtr id)
		{
			lock (gate)
				return methods [(int) id - 1];
		}

		static unsafe object [] Args (JMethod m, JValue* v)
		{
			var a = new object [m.Params.Length];
			for (int i = 0; i < a.Length; i++)
				a [i] = m.Params [i] [0] switch {
					'Z' => v [i].z, 'B' => v [i].b, 'C' => v [i].c, 'S' => v [i].s, 'I' => v [i].i,
					'J' => v [i].j, 'F' => v [i].f, 'D' => v [i].d, _ => Get (v [i].l),
				};
			return a;
		}

		internal static unsafe IntPtr Create (IntPtr jclass, IntPtr ctor, JValue* args)
		{
			var m = MethodOf (ctor);
			lock (gate)
				return Store (New (((JClass) Get (jclass)).Name), m.Params, Args (m, args)).Handle;
		}

		internal static object Field (IntPtr handle, IntPtr field)
		{
			var m = MethodOf (field);
			lock (gate) {
				var o = Get (handle);
				return o.Fields.TryGetValue (m.Name, out var v) ? v : (o.Fields [m.Name] = Make (m.Ret));
			}
		}

		internal static void SetField (IntPtr handle, IntPtr field, IntPtr value)
		{
			lock (gate)
				Get (handle).Fields [MethodOf (field).Name] = Get (value);
		}

		internal static unsafe object Call (IntPtr self, IntPtr id, JValue* args)
		{
			var m = MethodOf (id);
			lock (gate)
				return Invoke (m.Static ? (m.Class.Shared ??= New (m.Class.Name)) : Get (self), m, Args (m, args));
		}

		static object Invoke (JObject o, JMethod m, object [] a)
		{
			string n = m.Name, r = m.Ret, cls = m.Class.Name;
			bool own = r == "L" + cls + ";";
			if (o.Owner != null && a.Length > 0 && Edits (n)) {
				o.Pending.Add (target => Edit (target, m, a));
				return own ? o : Make (r, false);
			}
			if (o.Owner != null && a.Length == 0 && r == "V") {
				o.Pending.ForEach (edit => edit (o.Owner));
				o.Pending.Clear ();
				return null;
			}
			int outer = cls.LastIndexOf ('$');
			if (outer > 0 && r == "L" + cls.Substring (0, outer) + ";")
				return Add (new JObject { Class = Class (cls.Substring (0, outer)), Fields = new Dictionary<string, object> (o.Fields) });
			if (m.Static && own)
				return a.Length == 0 ? o : Store (New (cls), m.Params, a);
			if (a.Length > 0 && Edits (n)) {
				Edit (o, m, a);
				return own ? o : Make (r, false);
			}
			if (n.StartsWith ("edit") && r [0] == 'L')
				return Add (new JObject { Class = Class (r.Substring (1, r.Length - 2)), Owner = o, Pending = new List<Action<JObject>> () });
			if (r == "V") {
				Store (o, m.Params, a);
				return null;
			}
			string key = n.StartsWith ("get") ? Name (n, 3) : n.StartsWith ("is") ? Name (n, 2) : null;
			if (key != null && o.Fields.TryGetValue (key, out var v))
				return v;
			var made = Make (r);
			if (key != null && made is JObject)
				o.Fields [key] = made;
			return made;
		}

		static bool Edits (string n) => Starts (n, "set") || Starts (n, "add") || Starts (n, "remove");

		static bool Starts (string n, string prefix) => n.Length > prefix.Length && n.StartsWith (prefix) && char.IsUpper (n [prefix.Length]);

		static string Name (string s, int skip) => char.ToLowerInvariant (s [skip]) + s.Substring (skip + 1);

		/// <summary>A setter stores its value (several as a list); add/remove with one value change the list under the plural name (a java.util collection adds or removes all of its items), with two the map.</summary>
		static void Edit (JObject o, JMethod m, object [] a)
		{
			if (m.Name.StartsWith ("set")) {
				o.Fields [Name (m.Name, 3)] = a.Length == 1 ? a [0] : Add (new JObject { Class = Class ("java/util/ArrayList"), Items = a.ToList () });
				return;
			}
			bool add = m.Name.StartsWith ("add");
			string key = Name (m.Name, add ? 3 : 6);
			key = key.EndsWith ("s") ? key : key.EndsWith ("y") ? key.Substring (0, key.Length - 1) + "ies" : key + "s";
			if (!(o.Fields.TryGetValue (key, out var held) && held is JObject c))
				o.Fields [key] = c = New (a.Length == 2 ? "java/util/HashMap" : "java/util/ArrayList");
			if (a.Length == 2) {
				if (add)
					c.Map [a [0]] = a [1];
				else
					c.Map.Remove (a [0]);
				return;
			}
			var values = m.Params [0].StartsWith ("Ljava/util/") && a [0] is JObject { Items: not null } all ? all.Items.ToList () : new List<object> { a [0] };
			if (add)
				c.Items.AddRange (values);
			else
				c.Items.RemoveAll (x => values.Contains (x, Eq));
		}

		/// <summary>Keeps values under their type names (a second one of a type gets its position appended).</summary>
		static JObject Store (JObject o, string [] types, object [] a)
		{
			for (int i = 0; i < a.Length; i++) {
				string t = types [i];
				string k = t [0] == 'L' ? Name (t.Substring (t.LastIndexOfAny (new [] { '/', '$' }) + 1).TrimEnd (';'), 0)
					: t [0] == '[' ? "array" : new [] { "boolean", "byte", "char", "short", "int", "long", "float", "double" } ["ZBCSIJFD".IndexOf (t [0])];
				o.Fields [Array.IndexOf (types, t) < i ? k + i : k] = a [i];
			}
			return o;
		}

		/// <summary>The value of a return type when nothing is stored: zero for primitives, null for strings and boxes, else a new object of that type.</summary>
		static object Make (string r, bool makeObjects = true) => r [0] switch {
			'V' => null, 'Z' => false, 'B' => (sbyte) 0, 'C' => '\0', 'S' => (short) 0, 'I' => 0, 'J' => 0L, 'F' => 0f, 'D' => 0d,
			_ => !makeObjects || r.StartsWith ("Ljava/lang/") ? null : New (r [0] == '[' ? r : r.Substring (1, r.Length - 2)),
		};

		/// <summary>Java equality for map keys and removals: strings and boxes by value, other objects by identity.</summary>
		sealed class JEquality : IEqualityComparer<object>
		{
			static object Unbox (object o) => o is JObject { Value: not null } j ? j.Value : o;

			public new bool Equals (object x, object y) => object.Equals (Unbox (x), Unbox (y));

			public int GetHashCode (object o) => Unbox (o)?.GetHashCode () ?? 0;
		}
	}
}
