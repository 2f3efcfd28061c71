namespace McfSdkLib.Models.Policy
{
    public static class WifiNetworkInterfaceExtensions
    {
        private const WifiNetworkInterface AvailableInterfaces = WifiNetworkInterface.WIFI_INTERFACE_ANY |
            WifiNetworkInterface.WIFI_INTERFACE_AVAILABLE_HOTSPOT_CREATE | WifiNetworkInterface.WIFI_INTERFACE_AVAILABLE_HOTSPOT_CONNECT;

        /// <summary>
        /// Keeps the interfaces that the Core can offer as available.
        /// </summary>
        public static WifiNetworkInterface FilterAvailableWifiInterfaces(this WifiNetworkInterface wifi) => wifi & AvailableInterfaces;

        /// <summary>
        /// Keeps the interfaces that a connection can run on.
        /// </summary>
        public static WifiNetworkInterface FilterConnectedWifiInterfaces(this WifiNetworkInterface wifi) => wifi & WifiNetworkInterface.WIFI_INTERFACE_ANY;
    }
}
