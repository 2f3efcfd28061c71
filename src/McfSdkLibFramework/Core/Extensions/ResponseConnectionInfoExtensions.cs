using McfSdkLibFramework.MCFCoreService;

using ResponseConnectionInfoSDK = McfSdkLib.Session.Connections.ResponseConnectionInfo;

namespace McfSdkLibFramework.Core.Extensions
{
    internal static class ResponseConnectionInfoExtensions
    {
        internal static ResponseConnectionInfo ToCore(this ResponseConnectionInfoSDK info)
        {
            return new ResponseConnectionInfo()
            {
                DeviceBtMac = info.DeviceBtMac,
                NetworkType = info.NetworkType,
                Port = info.Port,
                RequiredWifiInterface = info.RequiredWifiInterface,
                Status = info.Status
            };
        }
    }
}
