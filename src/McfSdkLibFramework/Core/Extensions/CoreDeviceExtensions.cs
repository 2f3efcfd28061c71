/*
 * Maps a core service device record into the SDK Device model. It derives the device ID from the
 * Bluetooth MAC and marks the result with the success error code.
 */
namespace McfSdkLibFramework.Core.Extensions
{
    using McfSdkLib.Context;
    using McfSdkLib.Logging;
    using McfSdkLib.Models;
    using McfSdkLib.Models.Enums;

    using McfSdkLibFramework.MCFCoreService;

    using MCFDevice = McfSdkLibFramework.MCFCoreService.Device;
    using ErrorCode = McfSdkLib.Models.Enums.ErrorCode;
    using DeviceType = McfSdkLib.Models.Enums.DeviceType;

    internal static class CoreDeviceExtensions
    {
        internal static McfSdkLib.Models.Device ToSdk(this MCFDevice coreDevice)
        {
            return new McfSdkLib.Models.Device
            {
                DeviceId = new MacAddress(coreDevice.mBtMac).ToDeviceId(),
                BtMac = coreDevice.mBtMac,
                DeviceType = GetDeviceType(coreDevice),
                DisplayName = coreDevice.mDisplayName,
                ModelName = coreDevice.mDeviceModel,
                Error = ErrorCode.MCF_RESULT_SUCCESS,
                FrameVersionValue = (int)coreDevice.mFrameVersion,
                AppData = coreDevice.mAppData,
                ModelCode = coreDevice.mDeviceModelCode
            };
        }

        /// <summary>
        /// Prefers deviceType and falls back to mDeviceType only when deviceType is zero. For
        /// example, deviceType 0 with mDeviceType 3 gives (DeviceType)3, while deviceType 2 gives
        /// (DeviceType)2 whatever mDeviceType holds.
        /// </summary>
        private static DeviceType GetDeviceType(MCFDevice coreDevice)
        {
            return coreDevice.deviceType == 0
                ? (DeviceType)coreDevice.mDeviceType
                : (DeviceType)coreDevice.deviceType;
        }
    }
}
