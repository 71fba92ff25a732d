// Stand-in for Android's SharedPreferences: string settings kept per name in <data folder>/shared_prefs/<name>.xml.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Android.Content
{
    public enum FileCreationMode
    {
        Private = 0,
        MultiProcess = 4
    }

    public partial interface ISharedPreferences
    {
        string GetString(string key, string defValue);

        ISharedPreferencesEditor Edit();
    }

    public partial interface ISharedPreferencesEditor
    {
        ISharedPreferencesEditor PutString(string key, string value);

        ISharedPreferencesEditor Clear();

        bool Commit();

        void Apply();
    }

    /// <summary>One preferences file; the device keeps one instance per name, as Android does.</summary>
    sealed partial class SharedPreferencesFile : Java.Lang.Object, ISharedPreferences
    {
        static readonly Dictionary<string, SharedPreferencesFile> Files = new Dictionary<string, SharedPreferencesFile>();
        readonly string _path;
        readonly Dictionary<string, string> _values;

        SharedPreferencesFile(string path)
        {
            _path = path;
            _values = File.Exists(path) ? XElement.Load(path).Elements("string").ToDictionary(e => (string)e.Attribute("name"), e => e.Value) : new Dictionary<string, string>();
        }

        internal static ISharedPreferences Get(string name)
        {
            var path = Path.Combine(Context.DataFolder, "shared_prefs", name + ".xml");
            lock (Files)
            {
                if (!Files.TryGetValue(path, out var file)) Files[path] = file = new SharedPreferencesFile(path);
                return file;
            }
        }

        public string GetString(string key, string defValue)
        {
            lock (_values) return _values.TryGetValue(key, out var v) ? v : defValue;
        }

        public ISharedPreferencesEditor Edit() => new Editor(this);

        sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
        {
            readonly SharedPreferencesFile _file;
            readonly Dictionary<string, string> _changes = new Dictionary<string, string>();
            bool _clear;

            internal Editor(SharedPreferencesFile file)
            {
                _file = file;
            }

            public ISharedPreferencesEditor PutString(string key, string value)
            {
                _changes[key] = value;
                return this;
            }

            public ISharedPreferencesEditor Clear()
            {
                _clear = true;
                return this;
            }

            /// <summary>
            /// Apply writes the file at once here, just as Commit does; Android's apply changes the
            /// values in memory at once and writes the file in the background.
            /// </summary>
            public void Apply() => Commit();

            /// <summary>Applies the changes (clear first, as Android does) and writes the file.</summary>
            public bool Commit()
            {
                var values = _file._values;
                lock (values)
                {
                    if (_clear) values.Clear();
                    foreach (var c in _changes)
                    {
                        if (c.Value == null) values.Remove(c.Key);
                        else values[c.Key] = c.Value;
                    }
                    Directory.CreateDirectory(Path.GetDirectoryName(_file._path));
                    new XElement("map", values.Select(v => new XElement("string", new XAttribute("name", v.Key), v.Value))).Save(_file._path);
                }
                // Always true in this stub, where a failed write throws from Save instead;
                // Android's commit returns false when the write fails.
                return true;
            }
        }
    }
}
