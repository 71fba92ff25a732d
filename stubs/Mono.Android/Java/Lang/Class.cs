// Stand-in for Java's java.lang.Class: the Java class of a managed type.
using System.Linq;

namespace Java.Lang
{
    public partial class Class : Object
    {
        internal System.Type Type { get; }

        Class(System.Type type)
        {
            Type = type;
        }

        /// <summary>The Java name: the Name given in the type's [Activity]/[Service]/[BroadcastReceiver]/[Register]-style attribute, else the managed full name.</summary>
        public string Name => Type.GetCustomAttributes(false).Select(a => a.GetType().GetProperty("Name")?.GetValue(a) as string)
                                  .FirstOrDefault(n => !string.IsNullOrEmpty(n)) ?? Type.FullName;

        public static Class FromType(System.Type type) => new Class(type);
    }
}
