// Stand-in for Android's resource table: resource ids <-> names, read by reflection from the app's generated Resource class.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Android.Content.Res
{
    internal static partial class ResourceNames
    {
        /// <summary>Framework ids by "type/name" (the two search ids are SearchView's own children).</summary>
        static readonly Dictionary<string, int> Framework = new Dictionary<string, int>
        {
            ["id/background"] = Resource.Id.Background,
            ["id/home"] = Resource.Id.Home,
            ["id/list"] = Resource.Id.List,
            ["id/progress"] = Resource.Id.Progress,
            ["id/secondaryProgress"] = Resource.Id.SecondaryProgress,
            ["id/search_src_text"] = SearchSrcText,
            ["id/search_button"] = SearchButton,
        };

        internal const int SearchSrcText = 0x01020400;
        internal const int SearchButton = 0x01020401;

        static readonly object Gate = new object();
        static Dictionary<string, Dictionary<string, int>> values;
        static Dictionary<string, Dictionary<int, string>> names;

        /// <summary>The name of the resource (kind as in Xamarin's Resource class: Layout, Id, Drawable...), or null.</summary>
        internal static string Name(string kind, int value)
        {
            Load();
            return names != null && names.TryGetValue(kind, out var map) && map.TryGetValue(value, out var name) ? name : null;
        }

        internal static string IdName(int id)
        {
            if (id == 0 || id == Views.View.NoId) return null;
            var framework = Framework.FirstOrDefault(p => p.Value == id && p.Key.StartsWith("id/")).Key;
            // An id that is not known gives null here, whereas Android's
            // Resources.GetResourceEntryName throws Resources.NotFoundException.
            return framework != null ? framework.Substring(3) : Name("Id", id);
        }

        /// <summary>The value of a resource given by Android's type name (id, layout, anim...); 0 when unknown.</summary>
        internal static int Value(bool framework, string type, string name)
        {
            // For the android: package, only the names in the Framework table resolve; Android's
            // GetIdentifier knows every framework resource.
            if (framework) return Framework.TryGetValue(type + "/" + name, out var id) ? id : 0;
            Load();
            var kind = type == "anim" ? "Animation" : type == "attr" ? "Attribute" : type == "dimen" ? "Dimension" : char.ToUpperInvariant(type[0]) + type.Substring(1);
            return values != null && values.TryGetValue(kind, out var map) && map.TryGetValue(name.Replace('.', '_'), out var value) ? value : 0;
        }

        /// <summary>The value of a reference as layouts write it: @+id/name, @android:id/list, @drawable/name.</summary>
        internal static int Reference(string reference)
        {
            var text = reference.TrimStart('@', '+');
            bool framework = text.StartsWith("android:");
            if (framework) text = text.Substring(8);
            int slash = text.IndexOf('/');
            return slash < 0 ? 0 : Value(framework, text.Substring(0, slash), text.Substring(slash + 1));
        }

        static void Load()
        {
            lock (Gate)
            {
                if (values != null) return;
                var classes = AppDomain.CurrentDomain.GetAssemblies()
                    .Where(a => !a.IsDynamic && a != typeof(ResourceNames).Assembly && !a.FullName.StartsWith("System") && !a.FullName.StartsWith("Microsoft"))
                    .SelectMany(Types)
                    .Where(t => t.Name == "Resource" && (t.GetNestedType("Layout") != null || t.GetNestedType("Id") != null))
                    .ToList();
                if (classes.Count == 0) return;
                values = new Dictionary<string, Dictionary<string, int>>();
                names = new Dictionary<string, Dictionary<int, string>>();
                foreach (var kind in classes.SelectMany(c => c.GetNestedTypes()))
                {
                    if (!values.TryGetValue(kind.Name, out var byName))
                    {
                        values[kind.Name] = byName = new Dictionary<string, int>();
                        names[kind.Name] = new Dictionary<int, string>();
                    }
                    foreach (var field in kind.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int)))
                    {
                        int value = (int)field.GetValue(null);
                        if (byName.ContainsKey(field.Name)) continue;
                        byName[field.Name] = value;
                        names[kind.Name][value] = field.Name;
                    }
                }
            }
        }

        static IEnumerable<Type> Types(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types.Where(t => t != null);
            }
        }
    }
}
