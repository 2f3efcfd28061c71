/*
 * Wi-Fi Direct state passed between app and SDK: a status for the group-owner and group-client
 * roles, one fixed entry per remote device, and an error code. A new info starts with no devices
 * and Success. WithError keeps those defaults apart from the error, so both statuses read
 * Disconnected, the zero value.
 */
using System;
using McfSdkLib.Models.Enums;

namespace McfSdkLib.Models.WifiDirect
{
    public enum WifiDirectConnectionStatus
    {
        Disconnected = 0,
        Connected = 1,
    }

    public enum WifiDirectDeviceRole
    {
        None = 0,
        GroupOwner = 1,
        GroupClient = 2,
    }

    public class WifiDirectDeviceInfo
    {
        /// <summary>
        /// All four values are fixed here, and the properties are get-only.
        /// </summary>
        public WifiDirectDeviceInfo(WifiDirectDeviceRole deviceRole, WifiDirectConnectionStatus status, string remoteP2PMacAddress, string remoteIPAddress)
        {
            DeviceRole = deviceRole;
            Status = status;
            RemoteP2PMacAddress = remoteP2PMacAddress;
            RemoteIPAddress = remoteIPAddress;
        }

        public WifiDirectDeviceRole DeviceRole { get; }
        public WifiDirectConnectionStatus Status { get; }
        public string RemoteP2PMacAddress { get; }
        public string RemoteIPAddress { get; }
    }

    public class WifiDirectConnectionInfo
    {
        public WifiDirectConnectionStatus GroupOwnerStatus { get; set; }
        public WifiDirectConnectionStatus GroupClientStatus { get; set; }
        public WifiDirectDeviceInfo[] DevicesInfo { get; set; } = Array.Empty<WifiDirectDeviceInfo>();
        public ErrorCode Error { get; set; } = ErrorCode.Success;

        public static WifiDirectConnectionInfo WithError(ErrorCode error) => new WifiDirectConnectionInfo { Error = error };

        /// <summary>
        /// Reads e.g. "GO: Connected, GC: Disconnected, Devices: 2, Error: Success". A DevicesInfo
        /// set to null counts as 0.
        /// </summary>
        public override string ToString() =>
            $"GO: {GroupOwnerStatus}, GC: {GroupClientStatus}, Devices: {DevicesInfo?.Length ?? 0}, Error: {Error}";
    }
}
