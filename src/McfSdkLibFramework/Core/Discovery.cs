/*
 * Wraps a core service proxy for discovery and advertisement and keeps a local flag saying whether
 * discovery is running. Each public call forwards `Context.AppIdNumber` plus its arguments to the
 * proxy, usually through `CoreApiHelper.CallCoreApi`, and returns that helper's error code.
 * Successful start calls set the flag. Successful stop calls, a failed status callback or a failed
 * discovery error clear it. The internal `On*` methods are the inbound path: they log and re-raise
 * each core notification as a public event. `SetInfo` must run before any call, because the proxy
 * is looked up through the provider it stores.
 */
using System;
using McfSdkLib.Context;
using McfSdkLib.Core;
using McfSdkLib.Core.Events;
using McfSdkLib.Logging;
using McfSdkLib.Models;
using McfSdkLib.Models.Enums;
using McfSdkLib.Support;
using McfSdkLibFramework.Core.Extensions;
using MCFCoreService = McfSdkLibFramework.MCFCoreService;
using System.Linq;

namespace McfSdkLibFramework.Core
{
    internal class Discovery : ICoreDiscovery
    {
        private GlobalContext Context = GlobalContext.Instance;
        private IMcfServiceProvider serviceProvider;
        private bool isRunning;

        /// <summary>
        /// Resolved again on every access rather than cached, so each call gets whatever proxy the
        /// provider currently hands out. It stays null until `SetInfo` has stored a provider.
        /// </summary>
        private McfSdkLibFramework.MCFCoreService.IMCFService core => serviceProvider?.GetMcfService();

        internal bool IsRunning => isRunning;

        public event CoreDiscoveryEvents.DiscoveryStatusChangedEventHandler DiscoveryStatusChanged;

        public event CoreDiscoveryEvents.DeviceChangedEventHandler DeviceChanged;

        public event CoreDiscoveryEvents.AdvertisementStatusChangedEventHandler AdvertisementStatusChanged;

        public event CoreEvents.ErrorOccurredEventHandler ErrorOccurred;

        public event CoreDiscoveryEvents.ApStatusChangedEventHandler ApStatusChanged;

        public event CoreDiscoveryEvents.CheckVersionResultEventHandler CheckVersionResult;

        public ErrorCode StartAdvertisement()
        {
            return CoreApiHelper.CallCoreApi(() =>
            {
                // The overload without arguments passes null context data, so both overloads share
                // one core entry point.
                core.StartAdvertisement(Context.AppIdNumber, null);
            });
        }

        public ErrorCode StartAdvertisement(byte[] contextData)
        {
            return CoreApiHelper.CallCoreApi(() =>
            {
                core.StartAdvertisement(Context.AppIdNumber, contextData);
            });
        }

        public ErrorCode StartDiscovery()
        {
            Logger.LogInfo("Call Core StartDiscovery");

            var coreResult = CoreApiHelper.CallCoreApi(() =>
            {
                core.StartDiscovery(Context.AppIdNumber);
            });

            // The flag moves only when the helper reports success, so a rejected start leaves the
            // previous state in place.
            if (coreResult.Succeeded())
            {
                isRunning = true;
                Logger.LogInfo($"IsRunning: {IsRunning}");
            }

            return coreResult;
        }

        public ErrorCode StartFastDiscovery(int sampleInterval, DeviceType[] deviceTypes)
        {
            // `deviceTypes` must not be null, because both the log line's `String.Join` and the
            // `Select` below enumerate it before the core is called.
            Logger.LogInfo($"Call Core StartFastDiscovery; Interval={sampleInterval}; DeviceType={String.Join(", ", deviceTypes)}");
            // The core takes the device types as plain integers, so each enum value is cast to its
            // underlying int, in the same order as given.
            var deviceTypesAsInt = deviceTypes.Select(deviceType => (int)deviceType).ToArray();

            var coreResult = CoreApiHelper.CallCoreApi(() =>
            {
                core.StartFastDiscovery(Context.AppIdNumber, sampleInterval, deviceTypesAsInt);
            });

            if (coreResult.Succeeded())
            {
                isRunning = true;
                Logger.LogInfo($"IsRunning: {IsRunning}");
            }

            return coreResult;
        }

        public ErrorCode StopAdvertisement()
        {
            return CoreApiHelper.CallCoreApi(() =>
            {
                core.StopAdvertisement(Context.AppIdNumber);
            });
        }

        /// <summary>
        /// Shares one flag with `StopExtendedDiscovery`, so a successful stop of either mode clears
        /// the flag, whichever mode set it.
        /// </summary>
        public ErrorCode StopDiscovery()
        {
            var coreResult = CoreApiHelper.CallCoreApi(() =>
            {
                core.StopDiscovery(Context.AppIdNumber);
            });

            if (coreResult.Succeeded())
            {
                isRunning = false;
                Logger.LogInfo($"IsRunning: {IsRunning}");
            }

            return coreResult;
        }

        /// <summary>
        /// Extended discovery sets the same flag as ordinary and fast discovery, so `IsRunning`
        /// cannot tell the modes apart.
        /// </summary>
        public ErrorCode StartExtendedDiscovery()
        {
            var coreResult = CoreApiHelper.CallCoreApi(() =>
            {
                core.StartExtendedDiscovery(Context.AppIdNumber);
            });

            if (coreResult.Succeeded())
            {
                isRunning = true;
                Logger.LogInfo($"IsRunning: {IsRunning}");
            }

            return coreResult;
        }

        public ErrorCode StopExtendedDiscovery()
        {
            var coreResult = CoreApiHelper.CallCoreApi(() =>
            {
                core.StopExtendedDiscovery(Context.AppIdNumber);
            });

            if (coreResult.Succeeded())
            {
                isRunning = false;
                Logger.LogInfo($"IsRunning: {IsRunning}");
            }

            return coreResult;
        }

        /// <summary>
        /// Only the request is sent here. Its outcome arrives later through `OnApStatus` and the
        /// `ApStatusChanged` event.
        /// </summary>
        public ErrorCode CheckApStatus(string btMac)
        {
            return CoreApiHelper.CallCoreApi(() =>
            {
                core.CheckApStatus(Context.AppIdNumber, btMac);
            });
        }

        /// <summary>
        /// Not routed through `CallCoreApi`, so any exception from the proxy reaches the caller
        /// directly. Each core device is mapped to the SDK model with `ToSdk`.
        /// </summary>
        public Device[] GetMyNearbyDevices()
        {
            return core.GetMyNearbyDevices(Context.AppIdNumber).Select(device => device.ToSdk()).ToArray();
        }

        /// <summary>
        /// Like `CheckApStatus`, this only sends the request. Results come back through
        /// `OnCheckVersionResult`.
        /// </summary>
        public ErrorCode CheckVersion(string bluetoothMac)
        {
            return CoreApiHelper.CallCoreApi(() =>
            {
                core.CheckVersion(Context.AppIdNumber, bluetoothMac);
            });
        }

        /// <summary>
        /// Returns the proxy's byte unwrapped, with no error code and no helper around the call.
        /// </summary>
        public byte GetFrameVersion(string bluetoothMac)
        {
            return core.GetFrameVersion(Context.AppIdNumber, bluetoothMac);
        }

        internal void SetInfo(IMcfServiceProvider serviceProvider)
        {
            this.serviceProvider = serviceProvider;
        }

        /// <summary>
        /// A successful status does not set the flag. Only the start methods do that, so this
        /// callback can only turn discovery off. The flag is updated before subscribers run, so
        /// handlers already see the new `IsRunning`.
        /// </summary>
        internal void OnDiscoveryStatusChanged(CoreResult result, CoreResult bgPermissionStatus)
        {
            Logger.LogInfo($"Core result = {result.ToLongString()}; Background permission = {bgPermissionStatus.ToLongString()}");

            if (!result.Succeeded())
            {
                isRunning = false;
                Logger.LogInfo($"IsRunning: {IsRunning}");
            }

            DiscoveryStatusChanged?.Invoke(result, bgPermissionStatus);
        }

        internal void OnDeviceChanged()
        {
            DeviceChanged?.Invoke();
            Logger.LogInfo("OnDeviceChanged");
        }

        internal void OnAdvertisementStatusChanged(CoreResult result)
        {
            Logger.LogInfo($"Core result = {result.ToLongString()}");
            AdvertisementStatusChanged?.Invoke(result);
        }

        /// <summary>
        /// Logs before raising the event. The flag is cleared only when the result is both a
        /// failure and a discovery error, so other errors leave it alone.
        /// </summary>
        internal void OnErrorOccurred(CoreResult result)
        {
            Logger.LogError(result.ToLongString());

            if (!result.Succeeded() && result.IsDiscoveryError())
            {
                isRunning = false;
                Logger.LogInfo($"IsRunning: {IsRunning}");
            }

            ErrorOccurred?.Invoke(result);
        }

        /// <summary>
        /// The event is raised before logging, and the device id is masked in the log line only.
        /// Subscribers receive it unmasked.
        /// </summary>
        internal void OnApStatus(string deviceId, bool success, bool isSameWifiAp)
        {
            ApStatusChanged?.Invoke(deviceId, success, isSameWifiAp);

            Logger.LogInfo($"deviceId = {StringMasker.MaskDeviceId(deviceId)} success = {success} isSameWifiAp = {isSameWifiAp}");
        }

        internal void OnCheckVersionResult(string deviceId, long appVersionCode, long coreVersionCode)
        {
            CheckVersionResult?.Invoke(deviceId, appVersionCode, coreVersionCode);

            Logger.LogInfo($"deviceId = {StringMasker.MaskDeviceId(deviceId)} appVersionCode = {appVersionCode} coreVersionCode = {coreVersionCode}");
        }
    }
}
