/*
 * Tests the SDK's life cycle against a real WindowsMCFCore process: initialization with and
 * without a running core, launching an installed core, finalizing, reading the local device,
 * checking the core version, connectivity status and core events. Each test gets a fresh McfSdk
 * and a clean core from SdkTest. Handlers are attached before InitializeWithCore so that events
 * raised during initialization are not missed. Wait then blocks for up to 20 seconds for the first
 * result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using McfSdkLib.Models;
using McfSdkLib.Models.Enums;
using McfSdkLib.Models.Policy;
using Xunit;

namespace McfSdkLibFramework.Tests
{
    public class LifecycleTests : SdkTest
    {
        [Fact]
        public async Task Initialize_WithTheCoreRunning_IsInitialized()
        {
            var wifiInfos = new TaskCompletionSource<List<ContinuityWifiInfo>>();
            // TrySetResult keeps the first list and ignores later updates.
            Sdk.WifiInfoUpdated += (sender, infos) => wifiInfos.TrySetResult(infos);

            await InitializeWithCore();

            Assert.Equal(McfCoreStatus.Initialized, Sdk.Info.Status);
            // This is the version the core reports when it is started without a Version setting.
            Assert.Equal("1.4.2.0", Sdk.Info.Version);
            // The core started without settings is expected to report exactly two Wi-Fi entries.
            Assert.Equal(2, Wait(wifiInfos).Count);
        }

        [Fact]
        public async Task InitResult_IsTakenOncePerCompletion()
        {
            // The handler is built and fed directly, without any core or SDK, so only its own
            // bookkeeping is tested.
            var handler = new Core.McfCoreCallbackHandler();
            handler.OnInitComplete((int)AppId.ContinuityTest, new MCFCoreService.ErrorStatus(), 0);

            Assert.True(await handler.GetInitResultAsync(TimeSpan.FromSeconds(1)));
            // The single completion was taken by the first call, so the second call finds nothing
            // and gives false after its 100 ms timeout.
            Assert.False(await handler.GetInitResultAsync(TimeSpan.FromMilliseconds(100)));
        }

        [Fact]
        public async Task Initialize_WithNoCoreAndNoRunCore_IsNotInitialized()
        {
            StopCore();
            // With runCore false the SDK must not start a core itself, so nothing answers and
            // initialization reports McfCoreNotInitialized.
            Assert.Equal((int)ErrorCode.McfCoreNotInitialized, await Sdk.Initialize(AppId.ContinuityTest, false, AppInfo));
        }

        [Fact]
        public async Task Initialize_WithRunCore_LaunchesTheInstalledCoreUnlessSystem()
        {
            StopCore();
            InstallCorePackage(true);
            // The expectation depends on the account. Under SYSTEM the SDK is expected to refuse
            // to launch the installed core, so initialization fails and no WindowsMCFCore process
            // appears. Under any other account the core is launched and initialization succeeds.
            var isSystem = System.Security.Principal.WindowsIdentity.GetCurrent().IsSystem;

            var result = await Sdk.Initialize(AppId.ContinuityTest, true, AppInfo);

            Assert.Equal(isSystem, result != (int)ErrorCode.Success);
            Assert.Equal(!isSystem, System.Diagnostics.Process.GetProcessesByName("WindowsMCFCore").Any());
        }

        [Fact]
        public async Task Finalize_ClosesOnce()
        {
            await InitializeWithCore();

            Assert.Equal((int)ErrorCode.Success, Sdk.Finalize());
            // A successful Finalize clears Info, which is why the second call has nothing to close
            // and fails.
            Assert.Null(Sdk.Info);
            Assert.Equal((int)ErrorCode.SdkFinalizeFailed, Sdk.Finalize());
        }

        [Fact]
        public async Task GetMyDevice_IsTheCoresBluetoothDevice()
        {
            await InitializeWithCore();

            var device = Sdk.GetMyDevice();

            Assert.Equal(ErrorCode.Success, device.Error);
            Assert.Equal(CoreMac, device.BtMac);
            // The device id is not read separately; it must equal the id derived from the
            // Bluetooth MAC.
            Assert.Equal(new MacAddress(CoreMac).ToDeviceId(), device.DeviceId);
        }

        [Fact]
        public async Task GetMyDevice_WithAnInvalidMacFromTheCore_Fails()
        {
            // The core reports a MAC of only three octets, which the SDK must reject instead of
            // parsing.
            await InitializeWithCore("BluetoothMac=00:1A:7D");

            Assert.Equal(ErrorCode.CouldNotGetMacAddress, Sdk.GetMyDevice().Error);
        }

        [Fact]
        public void CheckCoreVersion_FollowsThePackageAndTheCoreVersion()
        {
            // Each step changes one condition. There is no package and no core, then a package but
            // no running core, then a core at the default version, then a core at an older
            // version. Each check after a core start runs on a new McfSdk.
            Assert.Equal(CoreUpdateType.Not_Installed, Sdk.CheckCoreVersion());

            InstallCorePackage(true);
            Assert.Equal(CoreUpdateType.MUST_INSTALL, Sdk.CheckCoreVersion());

            StartCore();
            NewSdk();
            Assert.Equal(CoreUpdateType.NO_NEED, Sdk.CheckCoreVersion());

            StartCore("Version=1.3.5.9");
            NewSdk();
            Assert.Equal(CoreUpdateType.SHOULD_INSTALL, Sdk.CheckCoreVersion());
        }

        [Fact]
        public void ConnectivityStatus_FollowsTheNetworkInterfaces()
        {
            // The expected value is computed the same way the SDK is expected to compute it:
            // connected when any interface that is up is Ethernet or Wi-Fi.
            var up = NetworkInterface.GetAllNetworkInterfaces().Where(i => i.OperationalStatus == OperationalStatus.Up).ToList();
            var connected = up.Any(i => i.NetworkInterfaceType == NetworkInterfaceType.Ethernet || i.NetworkInterfaceType == NetworkInterfaceType.Wireless80211);

            Assert.Equal(connected ? ConnectivityStatus.Connected : ConnectivityStatus.Disconnected, Sdk.GetConnectivityStatus());
            // Bluetooth is expected to be disconnected whatever the host has.
            Assert.Equal(ConnectivityStatus.Disconnected, Sdk.GetBluetoothConnectivityStatus());
        }

        [Fact]
        public async Task CoreEvents_InitCompletedAndFailedResults()
        {
            var initCompleted = new TaskCompletionSource<CoreResult>();
            var coreError = new TaskCompletionSource<CoreResult>();
            Sdk.InitCompleted += (result, bgPermissionStatus) => initCompleted.TrySetResult(result);
            Sdk.CoreErrorOccurred += (sender, result) => coreError.TrySetResult(result);
            await InitializeWithCore();

            Assert.Equal(CoreResult.AllRight, Wait(initCompleted));
            // SendMessage accepts the 2048-byte payload locally. The size limit is enforced by the
            // core, which reports the failure afterwards through CoreErrorOccurred.
            Assert.Equal(ErrorCode.Success, Sdk.SimpleMessageManager.SendMessage(Sdk.GetMyDevice().DeviceId, new byte[2048]));
            Assert.Equal(CoreResult.SimpleMessageSizeLimitExceededError, Wait(coreError));
        }
    }
}
