/*
 * Enumerations shared across the SDK: app identifiers, Core service status, update advice, Wi-Fi
 * on or off, and device kinds. Only McfCoreStatus.Initialized lets CommonValidator pass a call.
 */
namespace McfSdkLib.Models.Enums
{
    public enum AppId
    {
        Unknown = 0,
        ContinuityExample = 1,
        ContinuityTest = 2,
    }

    /// <summary>
    /// Status of the Core service; the first three are the Core's MCFStatus.
    /// </summary>
    public enum McfCoreStatus
    {
        NotInstalled = 0,
        Running = 1,
        Down = 2,
        Initialized = 3,
    }

    public enum CoreUpdateType
    {
        /// <summary>
        /// No explicit values are given, so these run from 0 to 5 in the order shown.
        /// </summary>
        Not_Installed,
        MUST_INSTALL,
        SHOULD_INSTALL,
        NO_NEED,
        Optional,
        Downgrade,
    }

    public enum ContinuityWifiInfoStatus
    {
        Off = 0,
        On = 1,
    }

    public enum DeviceType
    {
        Unknown = 0,
        Phone = 1,
        Tablet = 2,
        Watch = 3,
        TV = 4,
        PC = 5,
    }
}
