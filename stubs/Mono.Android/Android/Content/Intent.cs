// Stand-in for Android's Intent: an action or target screen with data, type, flags and extras.
using System;
using System.Collections.Generic;
using Android.OS;

namespace Android.Content
{
    [Flags]
    public enum ActivityFlags
    {
        ClearTop = 0x04000000
    }

    public partial class Intent : Java.Lang.Object, IParcelable
    {
        public const string ActionMain = "android.intent.action.MAIN";
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionSend = "android.intent.action.SEND";
        public const string ActionGetContent = "android.intent.action.GET_CONTENT";
        public const string ActionChooser = "android.intent.action.CHOOSER";
        public const string CategoryOpenable = "android.intent.category.OPENABLE";
        public const string CategoryDefault = "android.intent.category.DEFAULT";
        public const string CategoryBrowsable = "android.intent.category.BROWSABLE";
        public const string ExtraEmail = "android.intent.extra.EMAIL";
        public const string ExtraSubject = "android.intent.extra.SUBJECT";
        public const string ExtraText = "android.intent.extra.TEXT";
        public const string ExtraIntent = "android.intent.extra.INTENT";
        public const string ExtraTitle = "android.intent.extra.TITLE";
        public const string ExtraMimeTypes = "android.intent.extra.MIME_TYPES";
        public const string ExtraInitialIntents = "android.intent.extra.INITIAL_INTENTS";

        readonly Dictionary<string, object> _extras = new Dictionary<string, object>();
        internal readonly List<string> Categories = new List<string>();

        /// <summary>The activity, service or receiver type this intent names; null for an implicit intent.</summary>
        internal Type Target { get; private set; }

        public Intent()
        {
        }

        public Intent(Context packageContext, Type type)
        {
            Target = type;
        }

        public Intent(string action)
        {
            Action = action;
        }

        public Intent(string action, Net.Uri uri)
        {
            Action = action;
            Data = uri;
        }

        public string Action { get; set; }

        public Net.Uri Data { get; set; }

        public string Type { get; set; }

        public ActivityFlags Flags { get; set; }

        /// <summary>A copy of the extras, null when there are none.</summary>
        public Bundle Extras => _extras.Count == 0 ? null : new Bundle(_extras);

        Intent Put(string name, object value)
        {
            _extras[name] = value;
            return this;
        }

        public Intent PutExtra(string name, string value) => Put(name, value);
        public Intent PutExtra(string name, bool value) => Put(name, value);
        public Intent PutExtra(string name, int value) => Put(name, value);
        public Intent PutExtra(string name, string[] value) => Put(name, value);
        public Intent PutExtra(string name, IParcelable value) => Put(name, value);
        public Intent PutExtra(string name, IParcelable[] value) => Put(name, value);

        T Get<T>(string name, T defaultValue) => name != null && _extras.TryGetValue(name, out var v) && v is T t ? t : defaultValue;

        public string GetStringExtra(string name) => Get<string>(name, null);
        public string[] GetStringArrayExtra(string name) => Get<string[]>(name, null);
        public bool GetBooleanExtra(string name, bool defaultValue) => Get(name, defaultValue);
        public int GetIntExtra(string name, int defaultValue) => Get(name, defaultValue);
        internal IParcelable GetParcelableExtra(string name) => Get<IParcelable>(name, null);

        public Intent SetFlags(ActivityFlags flags)
        {
            Flags = flags;
            return this;
        }

        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }

        public Intent SetType(string type)
        {
            Type = type;
            Data = null;
            return this;
        }

        public Intent SetData(Net.Uri data)
        {
            Data = data;
            Type = null;
            return this;
        }

        public Intent SetDataAndType(Net.Uri data, string type)
        {
            Data = data;
            Type = type;
            return this;
        }

        public Intent AddCategory(string category)
        {
            // Adding the same category twice keeps two entries in this stub; Android keeps
            // categories as a set.
            Categories.Add(category);
            return this;
        }

        /// <summary>Targets the component whose Java class name is given (as Java.Lang.Class names it).</summary>
        public Intent SetComponent(ComponentName component)
        {
            // Only the class name counts in this stub: the target becomes whatever type
            // Device.FindComponent gives for that name, whereas Android keeps the ComponentName
            // itself.
            Target = App.Device.FindComponent(component.ClassName);
            return this;
        }

        /// <summary>The component that would handle this intent on the device, null when none.</summary>
        public ComponentName ResolveActivity(PM.PackageManager pm) => App.Device.Resolve(this);

        public static Intent CreateChooser(Intent target, string title) => new Intent(ActionChooser).PutExtra(ExtraIntent, target).PutExtra(ExtraTitle, title);
    }

    public partial class ComponentName : Java.Lang.Object
    {
        /// <summary>
        /// The package argument is dropped in this stub; Android's ComponentName keeps both the
        /// package and the class name.
        /// </summary>
        public ComponentName(string pkg, string cls)
        {
            ClassName = cls;
        }

        public string ClassName { get; }
    }
}
