// Stand-in for Microsoft App Center (not served by NuGet): nothing is sent anywhere; what the app reports is written to the log.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.AppCenter
{
    public static class AppCenter
    {
        public static void Start(string appSecret, params Type[] services)
        {
            Console.WriteLine("AppCenter: started " + string.Join(", ", services.Select(s => s.Name)));
        }
    }
}

namespace Microsoft.AppCenter.Analytics
{
    public class Analytics
    {
    }
}

namespace Microsoft.AppCenter.Crashes
{
    public class Crashes
    {
        public static void TrackError(Exception exception, IDictionary<string, string> properties = null)
        {
            Console.WriteLine("AppCenter: error " + exception?.Message + (properties == null ? "" : " " + string.Join(", ", properties.Select(p => p.Key + "=" + p.Value))));
        }
    }
}
