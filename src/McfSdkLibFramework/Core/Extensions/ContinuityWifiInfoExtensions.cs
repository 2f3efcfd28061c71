/*
 * Converts the core service's Wi-Fi info record into the SDK's ContinuityWifiInfo. It casts the
 * interface type and status codes to SDK enums and copies the frequency unchanged.
 */
namespace McfSdkLibFramework.Core.Extensions
{
    using McfSdkLib.Models;

    using MCF = MCFCoreService;

    internal static class ContinuityWifiInfoExtensions
    {
        internal static ContinuityWifiInfo ToSdk(this MCF.ContinuityWifiInfo coreWifiInfo)
        {
            return new ContinuityWifiInfo
            {
                Type = (McfSdkLib.Models.Policy.WifiNetworkInterface)coreWifiInfo.mType,
                Status = (McfSdkLib.Models.Enums.ContinuityWifiInfoStatus)coreWifiInfo.mStatus,
                Frequency = coreWifiInfo.mFrequency,
            };
        }
    }
}
