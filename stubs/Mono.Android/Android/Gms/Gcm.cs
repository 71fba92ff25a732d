// Stand-in for Google Cloud Messaging: message types of delivered pushes and a registration token kept on the device.
using System;
using System.Threading.Tasks;
using Android.Content;

namespace Android.Gms.Gcm
{
    public partial class GoogleCloudMessaging : Java.Lang.Object
    {
        public static GoogleCloudMessaging GetInstance(Context context) => new GoogleCloudMessaging();

        /// <summary>The intent's "message_type" extra; a plain data message is "gcm".</summary>
        public string GetMessageType(Intent intent) => intent.GetStringExtra("message_type") ?? "gcm";
    }
}

namespace Android.Gms.Gcm.Iid
{
    public partial class InstanceID : Java.Lang.Object
    {
        public static InstanceID GetInstance(Context context) => new InstanceID();

        /// <summary>The device's token, made once and kept in the device's preferences.</summary>
        public Task<string> GetTokenAsync(string authorizedEntity, string scope, OS.Bundle options)
        {
            var prefs = SharedPreferencesFile.Get("com.google.android.gms.iid");
            var token = prefs.GetString(authorizedEntity + "|" + scope, null);
            if (token == null) prefs.Edit().PutString(authorizedEntity + "|" + scope, token = "gcm-" + Guid.NewGuid().ToString("N")).Commit();
            return Task.FromResult(token);
        }
    }
}
