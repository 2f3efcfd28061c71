/*
 * Network type, topology, role and Wi-Fi interface values exchanged with the Core. The first three
 * enums use separate ranges (10 to 13, 20 to 23 and 30 to 40), so their raw numbers never collide.
 * WifiNetworkInterface is a bit set instead, combined and masked by
 * WifiNetworkInterfaceExtensions.
 */
using System;

namespace McfSdkLib.Models.Policy
{
    /// <summary>
    /// Values as the Core's NetworkType.
    /// </summary>
    public enum NetworkType
    {
        NETWORK_TYPE_NOT_SELECTED = 10,
        NETWORK_TYPE_BT = 11,
        NETWORK_TYPE_WIFI = 12,
        NETWORK_TYPE_WIFI_P2P = 13,
    }

    /// <summary>
    /// Values as the Core's Topology.
    /// </summary>
    public enum NetworkTopology
    {
        NETWORK_TOPOLOGY_NOT_SELECTED = 20,
        NETWORK_TOPOLOGY_1_1 = 21,
        NETWORK_TOPOLOGY_STAR = 22,
        NETWORK_TOPOLOGY_MESH = 23,
    }

    /// <summary>
    /// Values as the Core's NetworkRole.
    /// </summary>
    public enum NetworkRole
    {
        NETWORK_ROLE_NOT_SELECTED = 30,
        NETWORK_ROLE_GROUP_OWNER = 31,
        NETWORK_ROLE_GROUP_CLIENT = 32,
        NETWORK_ROLE_STA = 33,
        NETWORK_ROLE_HOTSPOT_AP = 34,
        NETWORK_ROLE_HOTSPOT_STA = 35,
        NETWORK_ROLE_AWARE_SUBSCRIBER = 36,
        NETWORK_ROLE_AWARE_PUBLISHER = 37,
        NETWORK_ROLE_UNKNOWN = 38,
        NETWORK_ROLE_ETHERNET = 39,
        NETWORK_ROLE_ETHERNET_STA = 40,
    }

    /// <summary>
    /// Values as the Core's WifiNetworkInterface.
    /// </summary>
    [Flags]
    public enum WifiNetworkInterface
    {
        /// <summary>
        /// Zero is the empty set. Under Flags, HasFlag of this value is true for every value.
        /// </summary>
        WIFI_INTERFACE_INVALID = 0,
        WIFI_INTERFACE_AP = 1,
        WIFI_INTERFACE_AWARE = 2,
        WIFI_INTERFACE_P2P = 4,
        WIFI_INTERFACE_HOTSPOT_AP = 8,
        WIFI_INTERFACE_AP_SWITCHING = 16,
        WIFI_INTERFACE_AVAILABLE_HOTSPOT_CREATE = 32,
        WIFI_INTERFACE_AVAILABLE_HOTSPOT_CONNECT = 64,
        /// <summary>
        /// 31 covers the bits 1 through 16, AP to AP_SWITCHING, but not the hotspot-availability
        /// bits 32 and 64. For example, AP plus AVAILABLE_HOTSPOT_CREATE is 33, and masking it with
        /// ANY leaves 1, AP alone.
        /// </summary>
        WIFI_INTERFACE_ANY = 31,
    }
}
