// Stand-in for Android's ConnectivityManager: reports the device's network, which the device switches on or off.
namespace Android.Net
{
    public enum ConnectivityType
    {
        Mobile = 0,
        Wifi = 1
    }

    public class NetworkInfo : Java.Lang.Object
    {
        public NetworkInfo(ConnectivityType type)
        {
            Type = type;
        }

        public bool IsConnected => true;

        public ConnectivityType Type { get; }
    }

    public class ConnectivityManager : Java.Lang.Object
    {
        /// <summary>Whether the device has a (Wi-Fi) network; set by the device.</summary>
        public static bool Online { get; set; } = true;

        /// <summary>The connected network, null when the device is offline.</summary>
        public NetworkInfo ActiveNetworkInfo => Online ? new NetworkInfo(ConnectivityType.Wifi) : null;
    }
}
