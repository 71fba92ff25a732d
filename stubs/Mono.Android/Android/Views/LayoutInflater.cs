// Stand-in for Android's LayoutInflater: builds views from the app's layout XML (Resources/layout, copied to the output) by element name.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Xml.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Util;

namespace Android.Views
{
    public partial class LayoutInflater : Java.Lang.Object
    {
        static readonly Dictionary<string, XElement> Layouts = new Dictionary<string, XElement>();
        static readonly Dictionary<string, Type> Types = new Dictionary<string, Type>();

        protected LayoutInflater(Context context)
        {
            Context = context;
        }

        public Context Context { get; }

        public static LayoutInflater From(Context context) => new LayoutInflater(context);

        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

        /// <summary>Builds the layout; attached to <paramref name="root"/> (and root returned) when asked.</summary>
        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var view = Build(Layout(resource));
            if (root == null || !attachToRoot) return view;
            root.AddView(view);
            return root;
        }

        static XElement Layout(int resource)
        {
            // A missing layout throws InvalidOperationException here, where Android throws
            // Resources.NotFoundException.
            var name = ResourceNames.Name("Layout", resource) ?? throw new InvalidOperationException($"No layout resource 0x{resource:x8}.");
            lock (Layouts)
            {
                if (!Layouts.TryGetValue(name, out var layout))
                {
                    var file = Resources.Current.FindFile("layout", name, ".xml") ?? throw new InvalidOperationException($"Layout file {name}.xml not found under {Resources.Folder}.");
                    Layouts[name] = layout = XDocument.Load(file).Root;
                }
                return layout;
            }
        }

        View Build(XElement element)
        {
            var attrs = new XmlAttributeSet(element);
            // Every element is built as a view class here, include and merge too, unlike Android,
            // which handles those tags itself.
            var type = ViewType(element.Name.LocalName);
            View view;
            try
            {
                var constructor = type.GetConstructor(new[] { typeof(Context), typeof(IAttributeSet) });
                if (constructor != null)
                    view = (View)constructor.Invoke(new object[] { Context, attrs });
                else
                {
                    // Without a (Context, IAttributeSet) constructor this stub uses the Context
                    // one and then applies the attributes, while Android fails inflation.
                    view = (View)Activator.CreateInstance(type, Context);
                    view.ApplyAttributes(attrs);
                }
            }
            catch (TargetInvocationException e)
            {
                // The constructor's own exception is rethrown with its stack, where Android wraps
                // such failures in InflateException.
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
            if (view is ViewGroup group)
                foreach (var child in element.Elements())
                    group.AddView(Build(child));
            return view;
        }

        /// <summary>Framework names are looked up in Android.Widget/Views/Webkit, qualified names (Java's lower-case packages too) in the loaded assemblies.</summary>
        static Type ViewType(string name)
        {
            const string sticky = "se.emilsjolander.stickylistheaders.";
            lock (Types)
            {
                if (Types.TryGetValue(name, out var type)) return type;
                if (name.IndexOf('.') < 0)
                    type = new[] { "Android.Widget.", "Android.Views.", "Android.Webkit." }.Select(ns => typeof(View).Assembly.GetType(ns + name)).FirstOrDefault(t => t != null);
                else
                {
                    var full = name.StartsWith(sticky) ? "StickyListHeaders." + name.Substring(sticky.Length) : name;
                    type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(full, false, true)).FirstOrDefault(t => t != null);
                }
                return Types[name] = type ?? throw new InvalidOperationException("Unknown view class in layout: " + name);
            }
        }
    }

    /// <summary>The attributes of one layout element.</summary>
    internal sealed partial class XmlAttributeSet : Java.Lang.Object, IAttributeSet
    {
        const string AndroidNs = "http://schemas.android.com/apk/res/android";
        readonly XElement _element;

        public XmlAttributeSet(XElement element)
        {
            _element = element;
        }

        public string GetAttributeValue(string namespaceURI, string name) => (string)_element.Attribute(XName.Get(name, namespaceURI ?? ""));

        /// <summary>The android: attribute's value, or null.</summary>
        internal string this[string name] => GetAttributeValue(AndroidNs, name);
    }
}
