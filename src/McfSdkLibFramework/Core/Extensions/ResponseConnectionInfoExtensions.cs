/*
 * Builds the core service's ResponseConnectionInfo from the SDK version. It copies the MAC, port
 * and status, and casts the network type and required Wi-Fi interface by number, so those enums
 * must line up on both sides.
 */
using McfSdkLibFramework.MCFCoreService;

using ResponseConnectionInfoSDK = McfSdkLib.Session.Connections.ResponseConnectionInfo;

namespace McfSdkLibFramework.Core.Extensions
{
    internal static class ResponseConnectionInfoExtensions
    {
        internal static ResponseConnectionInfo ToCore(this ResponseConnectionInfoSDK info)
        {
            return new ResponseConnectionInfo()
            {
                DeviceBtMac = info.DeviceBtMac,
                NetworkType = (NetworkType)info.NetworkType,
                Port = info.Port,
                RequiredWifiInterface = (WifiNetworkInterface)info.RequiredWifiInterface,
                Status = info.Status
            };
        }
    }
}
