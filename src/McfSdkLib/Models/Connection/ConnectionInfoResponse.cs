/*
 * Holds the outcome of a connection exchange: the endpoint fixed at construction, acceptance, the
 * Core result, the network role and the chosen Wi-Fi interface. PreConnectionStatus is the state
 * the pre-connection event reports.
 */
using System.Net;
using McfSdkLib.Models.Enums;
using McfSdkLib.Models.Policy;

namespace McfSdkLib.Models.Connection
{
    public class ConnectionInfoResponse
    {
        public ConnectionInfoResponse(IPEndPoint ipEndPoint)
        {
            IpEndPoint = ipEndPoint;
        }

        public IPEndPoint IpEndPoint { get; }
        public bool Accept { get; set; }
        public CoreResult CoreResult { get; set; }
        public NetworkRole NetworkRole { get; set; }
        public WifiNetworkInterface SelectedWifiInterface { get; set; }
    }

    public enum PreConnectionStatus
    {
        Released = 0,
        Acquired = 1,
    }
}
