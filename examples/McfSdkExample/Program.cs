/*
 * Walks an application through one SDK session: subscribe to events, initialize with an app id and
 * application info, print the local device, connectivity, Core version check and nearby devices,
 * then finalize. The handlers are attached before Initialize, so they are already in place for any
 * InitCompleted or WifiInfoUpdated it raises. A failed Initialize ends the program with exit code
 * 1. Otherwise it exits with 0.
 */
using System;
using System.Threading.Tasks;
using McfSdkLib.Models;
using McfSdkLib.Models.Enums;
using McfSdkLibFramework;

namespace McfSdkExample
{
    internal static class Program
    {
        private static async Task<int> Main()
        {
            var sdk = new McfSdk();
            sdk.InitCompleted += (result, bgPermissionStatus) => Console.WriteLine($"Init completed: {result}");
            sdk.WifiInfoUpdated += (sender, wifiInfos) => wifiInfos.ForEach(info => Console.WriteLine($"Wi-Fi {info.Type}: {info.Status}"));

            Console.WriteLine($"SDK version: {sdk.GetSdkVersion()}");
            var appInfo = new ApplicationInfo { Name = "McfSdkExample", Version = "1.0.0.0", PackageFamilyName = "McfSdkExample_1" };
            // Initialize yields an int. It is compared with ErrorCode.Success cast to int, and
            // cast back to ErrorCode only for printing.
            var result = await sdk.Initialize(AppId.ContinuityExample, true, appInfo);
            Console.WriteLine($"Initialize: {(ErrorCode)result}; core {sdk.Info?.Status} {sdk.Info?.Version}");
            // Every query below needs an initialized Core. This early return exits with 1 without
            // calling Finalize.
            if (result != (int)ErrorCode.Success)
            {
                return 1;
            }

            var device = sdk.GetMyDevice();
            Console.WriteLine($"My device: {device.DeviceId} ({device.BtMac}) {device.Error}");
            Console.WriteLine($"Connectivity: {sdk.GetConnectivityStatus()}; Bluetooth: {sdk.GetBluetoothConnectivityStatus()}");
            Console.WriteLine($"Core version check: {sdk.CheckCoreVersion()}");
            foreach (var nearby in sdk.DiscoveryManager.GetMyNearbyDevices())
            {
                Console.WriteLine($"Nearby: {nearby.DisplayName} ({nearby.DeviceType}) {nearby.DeviceId}");
            }

            Console.WriteLine($"Finalize: {(ErrorCode)sdk.Finalize()}");
            return 0;
        }
    }
}
