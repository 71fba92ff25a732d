using System;
using Android.Runtime;
using ElnoNix.Actions;
using ElnoNix.Analytics;

namespace ElnoNix.example
{
    /// <summary>
    /// Takes off the push SDK, edits the device tags, builds and adds a custom event and runs an action,
    /// printing what the JNI stand-in's Java side then holds.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            var options = new AirshipConfigOptions.Builder()
                .SetProductionAppKey("<UA_PRODUCTION_KEY>")
                .SetProductionAppSecret("<UA_PRODUCTION_SECRET>")
                .SetInProduction(true)
                .Build();
            UAirship.TakeOff(new Android.App.Application(), options, airship => Console.WriteLine("ready: " + JavaSide.Describe(airship.Handle)));

            var push = UAirship.Shared().PushManager;
            push.EditTags().AddTag("usr:ann@example.org").AddTag("evt:42").Apply();
            push.EditTags().RemoveTag("evt:42").Apply();
            Console.WriteLine("tags: " + string.Join(", ", push.Tags));

            var purchase = new CustomEvent.Builder("purchase").SetEventValue(12.5).AddProperty("item", "book").Create();
            UAirship.Shared().Analytics.AddEvent(purchase);
            Console.WriteLine("analytics: " + JavaSide.Describe(UAirship.Shared().Analytics.Handle));

            var toast = new ToastAction();
            Console.WriteLine(ToastAction.DefaultRegistryName + ": " + JavaSide.Describe(toast.Handle) + " -> " + JavaSide.Describe(toast.Perform(null).Handle));
        }
    }
}
