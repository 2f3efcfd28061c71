/*
 * A device as the SDK tracks it: an id for callers and the Bluetooth MAC the Core needs. Error
 * defaults to Success. WithError builds an otherwise empty device that carries only a failure, and
 * FromMyDevice builds the local PC entry with an id derived from its MAC. Logs use MaskedDeviceId.
 */
using McfSdkLib.Models.Enums;
using McfSdkLib.Support;

namespace McfSdkLib.Models
{
    public class Device
    {
        public string DeviceId { get; set; }
        public string BtMac { get; set; }
        public DeviceType DeviceType { get; set; }
        public string DisplayName { get; set; }
        public string ModelName { get; set; }
        public string ModelCode { get; set; }
        public int FrameVersionValue { get; set; }
        public byte[] AppData { get; set; }
        public ErrorCode Error { get; set; } = ErrorCode.Success;

        public string MaskedDeviceId => StringMasker.MaskDeviceId(DeviceId);

        public static Device WithError(ErrorCode error) => new Device { Error = error };

        public static Device FromMyDevice(MacAddress address) =>
            new Device { DeviceId = address.ToDeviceId(), BtMac = address.ToString(), DeviceType = DeviceType.PC };
    }
}
