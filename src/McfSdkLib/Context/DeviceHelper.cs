using System.Collections.Concurrent;
using McfSdkLib.Models;

namespace McfSdkLib.Context
{
    /// <summary>
    /// The devices known by their device id, for the Bluetooth MAC that the Core asks for.
    /// </summary>
    public class DeviceHelper
    {
        private readonly ConcurrentDictionary<string, Device> devices = new ConcurrentDictionary<string, Device>();

        public void AddOrUpdate(string deviceId, Device device)
        {
            if (deviceId != null)
            {
                devices[deviceId] = device;
            }
        }

        public bool IsValidDeviceId(string deviceId) => deviceId != null && devices.ContainsKey(deviceId);

        public string GetBluetoothMac(string deviceId) =>
            deviceId != null && devices.TryGetValue(deviceId, out var device) ? device.BtMac : null;
    }
}
