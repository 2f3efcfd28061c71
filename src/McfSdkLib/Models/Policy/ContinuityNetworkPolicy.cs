/*
 * Describes the network a connection should use. It is passed to RequestConnect and arrives with
 * incoming connection requests. A new policy selects Wi-Fi in a one-to-one topology, with an empty
 * available-interface list. The interface fields take WifiNetworkInterface flags, so one field can
 * name several interfaces.
 */
using System.Collections.Generic;

namespace McfSdkLib.Models.Policy
{
    public class ContinuityNetworkPolicy
    {
        public NetworkType Type { get; set; } = NetworkType.NETWORK_TYPE_WIFI;
        public NetworkTopology Topology { get; set; } = NetworkTopology.NETWORK_TOPOLOGY_1_1;
        public List<WifiNetworkInterface> AvailableWifiInterfaceList { get; set; } = new List<WifiNetworkInterface>();
        public WifiNetworkInterface DesiredConnectedWifiInterface { get; set; }
        public WifiNetworkInterface RequiredWifiInterface { get; set; }
        public WifiNetworkInterface NeedToDisconnectInterface { get; set; }
        public bool IsEnableWifiRequested { get; set; }
        public bool IsWifiInterfaceConnected { get; set; }
        public string WifiApSsid { get; set; }
        public int ExpectedMccResult { get; set; }
    }
}
