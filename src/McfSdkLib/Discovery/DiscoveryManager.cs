/*
 * Gives applications the Core's discovery and advertising through IDiscoveryManager. The
 * constructor hooks every Core discovery event and re-raises it as the manager's own event, so
 * GlobalContext's Core must be set before a manager is built. Each call goes through
 * SdkManager.Call, which checks that the Core is initialized and that the listed parameters are
 * not null before reaching the Core. Caller device ids become Bluetooth MACs through the shared
 * DeviceHelper, which GetMyNearbyDevices fills.
 */
using System;
using System.Linq;
using McfSdkLib.Common;
using McfSdkLib.Core.Events;
using McfSdkLib.Logging;
using McfSdkLib.Models;
using McfSdkLib.Models.Enums;
using McfSdkLib.Support;

namespace McfSdkLib.Discovery
{
    public interface IDiscoveryManager
    {
        event CoreDiscoveryEvents.DiscoveryStatusChangedEventHandler DiscoveryStatusChanged;
        event CoreDiscoveryEvents.DeviceChangedEventHandler DeviceChanged;
        event CoreDiscoveryEvents.AdvertisementStatusChangedEventHandler AdvertisementStatusChanged;
        event CoreEvents.ErrorOccurredEventHandler ErrorOccurred;
        event CoreDiscoveryEvents.ApStatusChangedEventHandler ApStatusChanged;
        event CoreDiscoveryEvents.CheckVersionResultEventHandler CheckVersionResult;

        ErrorCode StartDiscovery();
        ErrorCode StartFastDiscovery(int sampleInterval, DeviceType[] deviceTypes);
        ErrorCode StartExtendedDiscovery();
        ErrorCode StopDiscovery();
        ErrorCode StopExtendedDiscovery();
        ErrorCode StartAdvertisement(byte[] contextData);
        ErrorCode StopAdvertisement();
        Device[] GetMyNearbyDevices();
        ErrorCode CheckApStatus(string deviceId);
        ErrorCode CheckVersion(string deviceId);
        ErrorCode GetFrameVersion(string deviceId, out byte frameVersion);
    }

    public class DiscoveryManager : SdkManager, IDiscoveryManager
    {
        public event CoreDiscoveryEvents.DiscoveryStatusChangedEventHandler DiscoveryStatusChanged;
        public event CoreDiscoveryEvents.DeviceChangedEventHandler DeviceChanged;
        public event CoreDiscoveryEvents.AdvertisementStatusChangedEventHandler AdvertisementStatusChanged;
        public event CoreEvents.ErrorOccurredEventHandler ErrorOccurred;
        public event CoreDiscoveryEvents.ApStatusChangedEventHandler ApStatusChanged;
        public event CoreDiscoveryEvents.CheckVersionResultEventHandler CheckVersionResult;

        /// <summary>
        /// Each forwarder reads the manager's event when the Core raises it. Subscriptions made
        /// after construction are still reached, and an event with no subscriber is dropped by
        /// ?.Invoke.
        /// </summary>
        public DiscoveryManager()
        {
            var discovery = Core.Discovery;
            discovery.DiscoveryStatusChanged += (result, bgPermissionStatus) => DiscoveryStatusChanged?.Invoke(result, bgPermissionStatus);
            discovery.DeviceChanged += () => DeviceChanged?.Invoke();
            discovery.AdvertisementStatusChanged += result => AdvertisementStatusChanged?.Invoke(result);
            discovery.ErrorOccurred += result => ErrorOccurred?.Invoke(result);
            discovery.ApStatusChanged += (deviceId, success, isSameWifiAp) => ApStatusChanged?.Invoke(deviceId, success, isSameWifiAp);
            discovery.CheckVersionResult += (deviceId, appVersionCode, coreVersionCode) => CheckVersionResult?.Invoke(deviceId, appVersionCode, coreVersionCode);
        }

        public ErrorCode StartDiscovery() => Call(() => Core.Discovery.StartDiscovery());

        public ErrorCode StartFastDiscovery(int sampleInterval, DeviceType[] deviceTypes) =>
            Call(() => Core.Discovery.StartFastDiscovery(sampleInterval, deviceTypes), new object[] { deviceTypes });

        public ErrorCode StartExtendedDiscovery() => Call(() => Core.Discovery.StartExtendedDiscovery());

        public ErrorCode StopDiscovery() => Call(() => Core.Discovery.StopDiscovery());

        public ErrorCode StopExtendedDiscovery() => Call(() => Core.Discovery.StopExtendedDiscovery());

        /// <summary>
        /// contextData is not listed for the null check and reaches the Core as given.
        /// </summary>
        public ErrorCode StartAdvertisement(byte[] contextData) => Call(() => Core.Discovery.StartAdvertisement(contextData));

        public ErrorCode StopAdvertisement() => Call(() => Core.Discovery.StopAdvertisement());

        /// <summary>
        /// Not routed through Call because it returns devices rather than an ErrorCode. devices is
        /// assigned inside the lambda, so it stays empty when the preconditions fail or the lambda
        /// does not run.
        /// </summary>
        public Device[] GetMyNearbyDevices()
        {
            Logger.LogDebug("[+]");
            var devices = Array.Empty<Device>();
            if (CheckPreConditions().Succeeded())
            {
                CoreApiHelper.CallCoreApi(() => devices = Core.Discovery.GetMyNearbyDevices());
            }
            // Records each returned device by id, replacing any older entry. This is what lets
            // CheckApStatus, CheckVersion, GetFrameVersion and GetResourceInfo resolve a MAC
            // later. AddOrUpdate skips null ids.
            foreach (var device in devices)
            {
                Context.DeviceHelper.AddOrUpdate(device.DeviceId, device);
            }
            // Logs masked ids only.
            Logger.LogInfo($"Nearby devices: {string.Join(", ", devices.Select(device => device.MaskedDeviceId))}");
            Logger.LogDebug("[-]");
            return devices;
        }

        /// <summary>
        /// A null or unrecorded deviceId gives a null MAC. Call then returns the null-parameter
        /// error without calling the Core, unless the Core-not-initialized error comes first.
        /// </summary>
        public ErrorCode CheckApStatus(string deviceId)
        {
            var btMac = Context.DeviceHelper.GetBluetoothMac(deviceId);
            return Call(() => Core.Discovery.CheckApStatus(btMac), new object[] { btMac });
        }

        public ErrorCode CheckVersion(string deviceId)
        {
            var btMac = Context.DeviceHelper.GetBluetoothMac(deviceId);
            return Call(() => Core.Discovery.CheckVersion(btMac), new object[] { btMac });
        }

        public ErrorCode GetFrameVersion(string deviceId, out byte frameVersion)
        {
            // version starts at 0 and is copied out after Call, so any path that skips the Core
            // yields frameVersion 0.
            byte version = 0;
            var btMac = Context.DeviceHelper.GetBluetoothMac(deviceId);
            // The inner CallCoreApi result is the ErrorCode that Call returns after its own
            // checks.
            var result = Call(() => CoreApiHelper.CallCoreApi(() => version = Core.Discovery.GetFrameVersion(btMac)), new object[] { btMac });
            frameVersion = version;
            return result;
        }
    }
}
