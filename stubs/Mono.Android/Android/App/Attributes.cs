// Stand-in for Xamarin's manifest attributes: the device reads them to find the app, its launcher and its intent filters.
using System;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed partial class ActivityAttribute : Attribute
    {
        public string Name { get; set; }
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public bool NoHistory { get; set; }
        public string Theme { get; set; }
        public string Icon { get; set; }
        public Content.PM.ScreenOrientation ScreenOrientation { get; set; }
        public Views.SoftInput WindowSoftInputMode { get; set; }
        public bool HardwareAccelerated { get; set; }
        public Type ParentActivity { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed partial class ApplicationAttribute : Attribute
    {
        public string Name { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed partial class ServiceAttribute : Attribute
    {
        public string Name { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed partial class BroadcastReceiverAttribute : Attribute
    {
        public string Name { get; set; }
    }

    /// <summary>The actions (and categories, data scheme) a component answers; the device matches action and scheme.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed partial class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions)
        {
            Actions = actions;
        }

        public string[] Actions { get; }
        public string[] Categories { get; set; }
        public string DataScheme { get; set; }
    }
}
