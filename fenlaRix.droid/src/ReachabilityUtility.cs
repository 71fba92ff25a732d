/*
 * Decides once, when an instance is built, whether the device can reach the internet, and reports
 * that cached answer through NetworkService.CheckInternet. BuildReachabilityUtility is the only
 * way to create an instance, and it awaits Init before returning. Init first asks Android's
 * ConnectivityManager for a connected active network. Only if one exists does it make an HTTP
 * request on a background task, to a URL taken from the FENLARIX_PROBE_URL environment variable or
 * a default. Later network changes are not seen until a new instance is built.
 */
using System;
using System.Net;
using System.Threading.Tasks;
using fenlarix.shared;
using fenlarix.shared.DataAccessLayer;
using Java.Net;

namespace fenlaRix.droid
{
    public class ReachabilityUtility : NetworkService
    {
        private bool _internetAvailable;

        #region implemented abstract members of NetworkService      
        public override bool CheckInternet()
        {
            return _internetAvailable;
        }
        #endregion

        private ReachabilityUtility()
        {
            
        }

        private async Task Init()
        {
            Func<bool> hostReacheabilityTest = () => IsHostReachable(Environment.GetEnvironmentVariable("FENLARIX_PROBE_URL") ?? "http://google.com");
            bool internetAvailable = InternetConnectionStatus() != NetworkStatus.NotReachable;           
            if (internetAvailable)
                internetAvailable = await Task.Run(hostReacheabilityTest);
            _internetAvailable = internetAvailable;
        }

        public static async Task<ReachabilityUtility> BuildReachabilityUtility()
        {
            ReachabilityUtility reachabilityUtility = new ReachabilityUtility();
            await reachabilityUtility.Init();
            return reachabilityUtility;
        }

        // Is the current state of internet connection Active ?     
        private static NetworkStatus _state = NetworkStatus.NotReachable;
        public static NetworkStatus InternetConnectionStatus()
        {
            // _state is static and shared by all callers, and it is overwritten on every call, so
            // it only holds the latest result.
            _state = NetworkStatus.NotReachable;
            var networkInfo = ((Android.Net.ConnectivityManager)Android.App.Application.Context.GetSystemService(Android.App.Application.ConnectivityService)).ActiveNetworkInfo;
            if (networkInfo?.IsConnected == true)
            {
                _state = networkInfo.Type == Android.Net.ConnectivityType.Wifi ? NetworkStatus.ReachableViaWiFiNetwork : NetworkStatus.ReachableViaCarrierDataNetwork;
            }
            else
            {
                _state = NetworkStatus.NotReachable;
            }
            return _state;
        }

        public static bool IsHostReachable(string host)
        {
            if (string.IsNullOrEmpty(host)) return false;

            var result = false;
            try
            {
                var url = new Java.Net.URL(host);
                var urlConnect = (HttpURLConnection)url.OpenConnection();
                var code = urlConnect.ResponseCode;
                // Only a final status of 200 counts as reachable. Any other status, or an
                // exception while opening or reading the connection, gives false.
                if ((int)code == (int)HttpStatusCode.OK)
                    result = true;           
            }
            catch (Exception ex)
            {
                Console.WriteLine("Network Unreachable: Please check your internet connection !!");
            }
            return result;
        }



    }
}
