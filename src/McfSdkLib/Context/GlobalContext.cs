using McfSdkLib.Core;
using McfSdkLib.Models.Enums;

namespace McfSdkLib.Context
{
    /// <summary>
    /// What the SDK's parts share in this process: the app, the Core and the known devices.
    /// </summary>
    public class GlobalContext
    {
        public static GlobalContext Instance { get; } = new GlobalContext();

        public AppId AppId { get; set; }
        public int AppIdNumber => (int)AppId;
        public IMcfCore Core { get; set; }
        public DeviceHelper DeviceHelper { get; } = new DeviceHelper();
    }
}
