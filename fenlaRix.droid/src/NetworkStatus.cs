/// <summary>
/// Three reachability states: none, via carrier data, or via WiFi.
/// </summary>
public enum NetworkStatus
{
    NotReachable,
    ReachableViaCarrierDataNetwork,
    ReachableViaWiFiNetwork
}
