// Part of the stand-in core (see Program.cs): the data file with this machine's Wi-Fi interfaces and the nearby devices.
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using McfSdkLibFramework.MCFCoreService;

namespace WindowsMCFCore
{
    internal class NearbyDevice
    {
        public Device Device { get; set; }
        public string IP { get; set; }
        public int ApStatus { get; set; }
        public long AppVersion { get; set; }
        public long CoreVersion { get; set; }
    }

    internal class CoreData
    {
        public ContinuityWifiInfo[] WifiInfos { get; private set; }
        public NearbyDevice[] Devices { get; private set; }

        public static CoreData Load(string file)
        {
            var root = XDocument.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file)).Root;
            return new CoreData
            {
                WifiInfos = root.Elements("wifi").Select(wifi => new ContinuityWifiInfo
                {
                    mType = (int)wifi.Attribute("type"),
                    mStatus = (int)wifi.Attribute("status"),
                    mFrequency = (int)wifi.Attribute("frequency")
                }).ToArray(),
                Devices = root.Elements("device").Select(device => new NearbyDevice
                {
                    Device = new Device
                    {
                        mBtMac = (string)device.Attribute("mac"),
                        mDisplayName = (string)device.Attribute("name"),
                        mDeviceModel = (string)device.Attribute("model"),
                        mDeviceModelCode = (string)device.Attribute("modelCode"),
                        deviceType = (int)device.Attribute("type"),
                        mFrameVersion = (byte)(int)device.Attribute("frameVersion")
                    },
                    IP = (string)device.Attribute("ip"),
                    ApStatus = (int)device.Attribute("apStatus"),
                    AppVersion = (long)device.Attribute("appVersion"),
                    CoreVersion = (long)device.Attribute("coreVersion")
                }).ToArray()
            };
        }

        public NearbyDevice Find(string btMac) =>
            Devices.FirstOrDefault(device => string.Equals(device.Device.mBtMac, btMac, StringComparison.OrdinalIgnoreCase));
    }
}
