// Stand-in for Android's Bundle: a map of named values (intent extras, fragment arguments).
using System.Collections.Generic;

namespace Android.OS
{
    public sealed partial class Bundle : Java.Lang.Object, IParcelable
    {
        internal readonly Dictionary<string, object> Values;

        public Bundle()
        {
            Values = new Dictionary<string, object>();
        }

        internal Bundle(Dictionary<string, object> values)
        {
            Values = new Dictionary<string, object>(values);
        }

        public bool IsEmpty => Values.Count == 0;

        internal T Get<T>(string key, T defaultValue) => key != null && Values.TryGetValue(key, out var v) && v is T t ? t : defaultValue;

        /// <summary>
        /// A null key throws ArgumentNullException here, while Android's Bundle accepts it.
        /// </summary>
        public void PutInt(string key, int value) => Values[key] = value;

        public int GetInt(string key) => Get(key, 0);

        public string GetString(string key) => Get<string>(key, null);

        public IParcelable GetParcelable(string key) => Get<IParcelable>(key, null);
    }
}
