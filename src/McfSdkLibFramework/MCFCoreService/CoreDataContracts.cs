/*
 * Data contracts for the WCF exchange with the Core service. DataContractSerializer matches each
 * type by its name and contract namespace, and each member by its property name. Renaming a class,
 * a property (even the m-prefixed or lower-case ones) or a namespace therefore changes the wire
 * format.
 */
namespace McfSdkLibFramework.MCFCoreService
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Its contract namespace differs from the other types'; it must match the service's for nested
    /// Status and errorStatus values to deserialize.
    /// </summary>
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/MCFCoreCommon")]
    public class ErrorStatus
    {
        [DataMember] public int errorCode { get; set; }
        [DataMember] public string errorMessage { get; set; }
    }

    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/MCFWcfService.Model")]
    public class Device
    {
        [DataMember] public string mBtMac { get; set; }
        [DataMember] public string mDisplayName { get; set; }
        [DataMember] public string mDeviceModel { get; set; }
        [DataMember] public string mDeviceModelCode { get; set; }
        [DataMember] public byte mFrameVersion { get; set; }
        [DataMember] public byte[] mAppData { get; set; }
        [DataMember] public int deviceType { get; set; }
        [DataMember] public DeviceType mDeviceType { get; set; }
    }

    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/MCFWcfService.Model")]
    public class ConnectionInfo
    {
        [DataMember] public string DeviceBtMac { get; set; }
        [DataMember] public string IP { get; set; }
        [DataMember] public string LocalIP { get; set; }
        [DataMember] public int Port { get; set; }
        /// <summary>
        /// The serializer writes a byte array as base64 text.
        /// </summary>
        [DataMember] public byte[] SessionKey { get; set; }
        [DataMember] public ErrorStatus Status { get; set; }
        [DataMember] public int NetworkRole { get; set; }
        [DataMember] public int SelectedWifiInterface { get; set; }
    }

    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/MCFWcfService.Model")]
    public class ContinuityWifiInfo
    {
        [DataMember] public int mType { get; set; }
        [DataMember] public int mStatus { get; set; }
        [DataMember] public int mFrequency { get; set; }
    }

    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/MCFWcfService.Model")]
    public class WFDConnectionInfo
    {
        [DataMember] public int GOConnectionStatus { get; set; }
        [DataMember] public int GCConnectionStatus { get; set; }
        [DataMember] public WFDDeviceInfo[] DeviceInfos { get; set; }
    }

    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/MCFWcfService.Model")]
    public class WFDDeviceInfo
    {
        [DataMember] public int DeviceRole { get; set; }
        [DataMember] public int Status { get; set; }
        [DataMember] public string RemoteP2PMac { get; set; }
        [DataMember] public string RemoteIPAddress { get; set; }
    }

    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/MCFWcfService.Model")]
    public class ResourceInfo
    {
        [DataMember] public int Id { get; set; }
        [DataMember] public string ResourceValue { get; set; }
        /// <summary>
        /// Carries the Core's error for this resource alongside its value.
        /// </summary>
        [DataMember] public ErrorStatus errorStatus { get; set; }
    }

    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/MCFWcfService.Model")]
    public class ActionInfo
    {
        [DataMember] public string ActionData { get; set; }
        [DataMember] public int TargetAppId { get; set; }
    }

    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/MCFWcfService.Model")]
    public class PreConnectionInfo
    {
        /// <summary>
        /// Unlike ResponseConnectionInfo, these members are lower-case, and the wire names follow
        /// them exactly.
        /// </summary>
        [DataMember] public string deviceBtMac { get; set; }
        [DataMember] public int networkType { get; set; }
        [DataMember] public int status { get; set; }
    }

    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/MCFWcfService.Model")]
    public class ResponseConnectionInfo
    {
        [DataMember] public string DeviceBtMac { get; set; }
        /// <summary>
        /// DataContractSerializer writes enum members by name, so both sides need the same enum
        /// members, unlike the int fields here.
        /// </summary>
        [DataMember] public NetworkType NetworkType { get; set; }
        [DataMember] public int Port { get; set; }
        [DataMember] public WifiNetworkInterface RequiredWifiInterface { get; set; }
        [DataMember] public int Status { get; set; }
    }
}
