/*
 * Declares the delegate shapes of the callbacks the Core raises, grouped as general, discovery,
 * session and simple-message events. The Core-facing interfaces and the SDK managers share these
 * types, so a manager forwards a Core event by invoking its own event of the same delegate with
 * the same arguments. None of them holds state or logic.
 */
using System.Collections.Generic;
using McfSdkLib.Models;
using McfSdkLib.Models.Connection;
using McfSdkLib.Models.Enums;
using McfSdkLib.Models.Policy;

namespace McfSdkLib.Core.Events
{
    public static class CoreEvents
    {
        public delegate void ErrorOccurredEventHandler(CoreResult result);
        /// <summary>
        /// Carries two CoreResult values: the init outcome and a separate background-permission
        /// status.
        /// </summary>
        public delegate void InitCompletedEventHandler(CoreResult result, CoreResult bgPermissionStatus);
        public delegate void SetResourceInfoStatusEventHandler(CoreResult result);
        public delegate void WifiInfoUpdatedEventHandler(List<ContinuityWifiInfo> continuityWifiInfos);
        /// <summary>
        /// Names the remote device by Bluetooth MAC, whereas the discovery callbacks below pass a
        /// device id.
        /// </summary>
        public delegate void AppActionChangedEventHandler(string btMac, ActionInfo actionInfo);
    }

    public static class CoreDiscoveryEvents
    {
        public delegate void DiscoveryStatusChangedEventHandler(CoreResult result, CoreResult bgPermissionStatus);
        public delegate void DeviceChangedEventHandler();
        public delegate void AdvertisementStatusChangedEventHandler(CoreResult result);
        /// <summary>
        /// Two flags: whether the AP check succeeded and whether the remote device is on the same
        /// Wi-Fi AP.
        /// </summary>
        public delegate void ApStatusChangedEventHandler(string deviceId, bool success, bool isSameWifiAp);
        public delegate void CheckVersionResultEventHandler(string deviceId, long appVersionCode, long coreVersionCode);
    }

    public static class CoreSessionEvents
    {
        /// <summary>
        /// appId arrives as a raw int rather than an AppId, and the status is Acquired or Released.
        /// </summary>
        public delegate void PreRequestConnectionReceivedEventHandler(int appId, string device, NetworkType networkType, PreConnectionStatus status);
        public delegate void RequestConnectionReceivedEventHandler(string deviceId, byte[] sessionKey, ConnectionInfoResponse connectionInfoResponse);
        public delegate void ConnectionRequestReceivedEventHandler(Device device, ContinuityNetworkPolicy continuityNetworkPolicy);
        public delegate void ResponseConnectionReceivedEventHandler(string deviceId, byte[] sessionKey, ConnectionInfoResponse connectionInfoResponse);
        public delegate void SessionErrorOccurredEventHandler(CoreResult result);
        /// <summary>
        /// The reason is an SDK ErrorCode, not a CoreResult.
        /// </summary>
        public delegate void DeviceDisconnectedEventHandler(string deviceId, ErrorCode reason);
    }

    public static class CoreSimpleMessageEvents
    {
        public delegate void MessageSentEventHandler(int messageId, CoreResult result);
        public delegate void MessageReceivedEventHandler(string deviceId, byte[] message);
    }
}
