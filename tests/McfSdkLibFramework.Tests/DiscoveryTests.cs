/*
 * Checks the SDK's discovery, device-query, advertisement, Wi-Fi Direct, app-action and
 * resource-sharing calls against the core. Tests that await events subscribe TaskCompletionSource
 * handlers before InitializeWithCore and read the results with Wait. Set-then-Get pairs check that
 * the core hands back what it stored for this app or device. Several answers come from what the
 * core knows of nearby devices, chiefly the phone at PhoneMac. One test starts the core with an
 * older Version setting to see the SDK refuse the app-action calls.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using McfSdkLib.Models;
using McfSdkLib.Models.Enums;
using McfSdkLib.Models.WifiDirect;
using Xunit;

namespace McfSdkLibFramework.Tests
{
    public class DiscoveryTests : SdkTest
    {
        /// <summary>
        /// Device-id form of PhoneMac, for the SDK calls that take an id rather than a MAC.
        /// </summary>
        private static readonly string PhoneId = new MacAddress(PhoneMac).ToDeviceId();

        [Fact]
        public async Task WifiDirectStatus_GetReturnsWhatWasSet()
        {
            var info = new WifiDirectConnectionInfo
            {
                GroupOwnerStatus = WifiDirectConnectionStatus.Connected,
                DevicesInfo = new[] { new WifiDirectDeviceInfo(WifiDirectDeviceRole.GroupClient, WifiDirectConnectionStatus.Connected, "02:00:00:00:00:01", "192.0.2.7") }
            };
            Assert.Equal(ErrorCode.McfCoreNotInitialized, Sdk.SetWifiDirectStatus(info));
            await InitializeWithCore();
            // Before anything is set, the core returns a status with no devices. The test expects
            // the SDK to read that as Disconnected.
            Assert.Equal(WifiDirectConnectionStatus.Disconnected, Sdk.GetWifiDirectStatus(AppId.ContinuityTest).GroupOwnerStatus);

            // The core keeps the last status per app id, replacing any earlier one.
            Assert.Equal(ErrorCode.Success, Sdk.SetWifiDirectStatus(info));
            var stored = Sdk.GetWifiDirectStatus(AppId.ContinuityTest);

            Assert.Equal(WifiDirectConnectionStatus.Connected, stored.GroupOwnerStatus);
            // GroupClientStatus was never set on info, so it is expected back as Disconnected.
            Assert.Equal(WifiDirectConnectionStatus.Disconnected, stored.GroupClientStatus);
            var device = Assert.Single(stored.DevicesInfo);
            Assert.Equal(WifiDirectDeviceRole.GroupClient, device.DeviceRole);
            Assert.Equal("02:00:00:00:00:01", device.RemoteP2PMacAddress);
            Assert.Equal("192.0.2.7", device.RemoteIPAddress);
        }

        [Fact]
        public async Task InvokeAction_ReachesTheListeningTargetApp()
        {
            var changed = new TaskCompletionSource<Tuple<string, ActionInfo>>();
            Sdk.AppActionChanged += (deviceId, action) => changed.TrySetResult(Tuple.Create(deviceId, action));
            await InitializeWithCore();

            // The core treats any non-zero state as listening and zero as not.
            Assert.Equal(ErrorCode.Success, Sdk.RegisterAppActionListener(1));
            // With no device id, the core skips its own-address check. It sends OnActionChanged to
            // each listening session whose app id equals the action's TargetAppId.
            Assert.Equal(ErrorCode.Success, Sdk.InvokeAction(null, new ActionInfo { ActionData = "open", TargetAppId = AppId.ContinuityTest }));

            var (deviceId, actionInfo) = Wait(changed);
            // The source device is the core's own Bluetooth address, not one supplied by the
            // caller.
            Assert.Equal(new MacAddress(CoreMac).ToDeviceId(), deviceId);
            Assert.Equal("open", actionInfo.ActionData);
            Assert.Equal(AppId.ContinuityTest, actionInfo.TargetAppId);
        }

        [Fact]
        public async Task InvokeAction_OnAnOlderCore_IsNotSupported()
        {
            // A Name=value argument overrides the core's configured version. With this older
            // version, the SDK is expected to answer NotSupported to both app-action calls.
            await InitializeWithCore("Version=1.3.6.0");

            Assert.Equal(ErrorCode.NotSupported, Sdk.RegisterAppActionListener(1));
            Assert.Equal(ErrorCode.NotSupported, Sdk.InvokeAction(null, new ActionInfo { TargetAppId = AppId.ContinuityTest }));
        }

        [Fact]
        public async Task Discovery_FindsTheCoresNearbyDevices()
        {
            var status = new TaskCompletionSource<CoreResult>();
            var changed = new TaskCompletionSource<bool>();
            Sdk.DiscoveryManager.DiscoveryStatusChanged += (result, bgPermissionStatus) => status.TrySetResult(result);
            Sdk.DiscoveryManager.DeviceChanged += () => changed.TrySetResult(true);
            await InitializeWithCore();

            Assert.Equal(ErrorCode.Success, Sdk.DiscoveryManager.StartDiscovery());
            Assert.Equal(CoreResult.AllRight, Wait(status));
            Assert.True(Wait(changed));
            // Plain discovery clears this session's type filter, so every device the core knows is
            // listed, in its stored order. The test expects two devices, the phone first.
            Assert.Equal(new[] { PhoneId, new MacAddress("5C:CB:99:12:6A:F4").ToDeviceId() }, Sdk.DiscoveryManager.GetMyNearbyDevices().Select(d => d.DeviceId));

            // Fast discovery stores the type list for this session. Later GetMyNearbyDevices calls
            // keep only phones until another discovery start replaces the filter; StopDiscovery
            // leaves the filter in place.
            Assert.Equal(ErrorCode.Success, Sdk.DiscoveryManager.StartFastDiscovery(500, new[] { DeviceType.Phone }));
            var phone = Assert.Single(Sdk.DiscoveryManager.GetMyNearbyDevices());
            Assert.Equal(PhoneMac, phone.BtMac);
            Assert.Equal(DeviceType.Phone, phone.DeviceType);
            Assert.Equal("Galaxy Phone", phone.DisplayName);
            Assert.Equal(ErrorCode.Success, Sdk.DiscoveryManager.StopDiscovery());
        }

        [Fact]
        public async Task DeviceQueries_AnswerForAKnownDeviceAndRefuseAnUnknownOne()
        {
            var apStatus = new TaskCompletionSource<Tuple<string, bool, bool>>();
            var version = new TaskCompletionSource<Tuple<string, long, long>>();
            Sdk.DiscoveryManager.ApStatusChanged += (deviceId, success, sameAp) => apStatus.TrySetResult(Tuple.Create(deviceId, success, sameAp));
            Sdk.DiscoveryManager.CheckVersionResult += (deviceId, app, core) => version.TrySetResult(Tuple.Create(deviceId, app, core));
            await InitializeWithCore();
            Sdk.DiscoveryManager.GetMyNearbyDevices();

            Assert.Equal(ErrorCode.Success, Sdk.DiscoveryManager.CheckApStatus(PhoneId));
            // The test expects success and sameAp both true for the phone.
            Assert.Equal(Tuple.Create(PhoneId, true, true), Wait(apStatus));
            Assert.Equal(ErrorCode.Success, Sdk.DiscoveryManager.CheckVersion(PhoneId));
            // The app and core versions must equal the ones the core holds for the phone.
            Assert.Equal(Tuple.Create(PhoneId, 130000L, 140200L), Wait(version));
            Assert.Equal(ErrorCode.Success, Sdk.DiscoveryManager.GetFrameVersion(PhoneId, out var frameVersion));
            Assert.Equal(3, frameVersion);

            // For an id matching no device, both calls return IsNull, and no event is awaited.
            Assert.Equal(ErrorCode.IsNull, Sdk.DiscoveryManager.CheckApStatus("unknown"));
            Assert.Equal(ErrorCode.IsNull, Sdk.DiscoveryManager.GetFrameVersion("unknown", out _));
        }

        [Fact]
        public async Task Advertisement_StatusArrives()
        {
            var status = new TaskCompletionSource<CoreResult>();
            Sdk.DiscoveryManager.AdvertisementStatusChanged += result => status.TrySetResult(result);
            await InitializeWithCore();

            // The core reports a success status whatever the payload, so only the status event is
            // checked.
            Assert.Equal(ErrorCode.Success, Sdk.DiscoveryManager.StartAdvertisement(new byte[] { 1, 2 }));
            Assert.Equal(CoreResult.AllRight, Wait(status));
            Assert.Equal(ErrorCode.Success, Sdk.DiscoveryManager.StopAdvertisement());
        }

        [Fact]
        public async Task ResourceSharing_GetReturnsWhatWasSet()
        {
            var setStatus = new TaskCompletionSource<CoreResult>();
            Sdk.ResourceSharing.SetResourceInfoStatusChanged += result => setStatus.TrySetResult(result);
            await InitializeWithCore();
            var myDeviceId = Sdk.GetMyDevice().DeviceId;

            // The core stores the value under its own Bluetooth address and the resource id. That
            // is why it is read back with this machine's device id.
            Assert.Equal(ErrorCode.Success, Sdk.ResourceSharing.SetResourceInfo(5, "clipboard text"));
            Assert.Equal(CoreResult.AllRight, Wait(setStatus));
            Assert.Equal(ErrorCode.Success, Sdk.ResourceSharing.GetResourceInfo(myDeviceId, 5, out var value));
            Assert.Equal("clipboard text", value);

            // Id 6 was never set. The test expects error 7001 and an empty string, not null, in
            // the out value.
            Assert.Equal((ErrorCode)7001, Sdk.ResourceSharing.GetResourceInfo(myDeviceId, 6, out var missing));
            Assert.Equal(string.Empty, missing);
        }
    }
}
