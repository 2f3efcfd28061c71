/*
 * Converts Wi-Fi Direct connection state between the core service's WFD records and the SDK's
 * models, in both directions. The connection-level methods convert the group owner and group
 * client statuses and hand each per-device entry to the matching device-level method. Roles and
 * statuses cross over as integers.
 */
using System;
using System.Linq;
using McfSdkLib.Models.WifiDirect;
using MCF = McfSdkLibFramework.MCFCoreService;

namespace McfSdkLibFramework.Core.Extensions
{
    internal static class WifiDirectConnectionInfoExtensions
    {
        internal static WifiDirectConnectionInfo ToSdk(this MCF.WFDConnectionInfo connectionInfo)
        {
            // A null DeviceInfos array from the core becomes an empty SDK array, so this result's
            // DevicesInfo is never null.
            var devicesInfo = connectionInfo.DeviceInfos?.Select(deviceInfo => deviceInfo.ToSdk()).ToArray() ?? Array.Empty<WifiDirectDeviceInfo>();

            var info = new WifiDirectConnectionInfo
            {
                GroupOwnerStatus = (WifiDirectConnectionStatus)connectionInfo.GOConnectionStatus,
                GroupClientStatus = (WifiDirectConnectionStatus)connectionInfo.GCConnectionStatus,
                DevicesInfo = devicesInfo
            };

            return info;
        }

        internal static WifiDirectDeviceInfo ToSdk(this MCF.WFDDeviceInfo info)
        {
            // The constructor arguments are positional: role, status, remote P2P MAC, then remote
            // IP.
            var deviceInfo = new WifiDirectDeviceInfo
                (
                    (WifiDirectDeviceRole)info.DeviceRole,
                    (WifiDirectConnectionStatus)info.Status,
                    info.RemoteP2PMac,
                    info.RemoteIPAddress
                );

            return deviceInfo;
        }

        /// <summary>
        /// DevicesInfo is enumerated directly, so it must be non-null. An empty collection yields
        /// an empty core array.
        /// </summary>
        internal static MCF.WFDConnectionInfo ToCore(this WifiDirectConnectionInfo info)
        {
            var coreInfo = new MCF.WFDConnectionInfo
            {
                GOConnectionStatus = (int)info.GroupOwnerStatus,
                GCConnectionStatus = (int)info.GroupClientStatus,
                DeviceInfos = info.DevicesInfo.Select(i => i.ToCore()).ToArray()
            };

            return coreInfo;
        }

        internal static MCF.WFDDeviceInfo ToCore(this WifiDirectDeviceInfo info)
        {
            var coreDeviceInfo = new MCF.WFDDeviceInfo
            {
                DeviceRole = (int)info.DeviceRole,
                Status = (int)info.Status,
                RemoteP2PMac = info.RemoteP2PMacAddress,
                RemoteIPAddress = info.RemoteIPAddress
            };

            return coreDeviceInfo;
        }
    }
}
