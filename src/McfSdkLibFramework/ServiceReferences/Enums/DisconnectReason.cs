namespace McfSdkLibFramework.MCFCoreService
{
    using System.Runtime.Serialization;


    /// <summary>
    /// Disconnect reason
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DisconnectReason", Namespace="http://schemas.datacontract.org/2004/07/MCFCoreCommon")]
    public enum DisconnectReason : int
    {
        [System.Runtime.Serialization.EnumMember()]
        NOT_SUPPORTED = 0,

        [System.Runtime.Serialization.EnumMember()]
        DISCONNECTED_BY_APP = 1,

        [System.Runtime.Serialization.EnumMember()]
        DISCONNECTED_BY_REMOTE_PEER = 2,

        [System.Runtime.Serialization.EnumMember()]
        DISCONNECTED_BY_NETWORK_ERROR = 3,

        [System.Runtime.Serialization.EnumMember()]
        UNKNOWN = 100,
    }
}
