namespace McfSdkLibFramework.MCFCoreService
{
    using System.Runtime.Serialization;


    /// <summary>
    /// Device Type
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DeviceType", Namespace="http://schemas.datacontract.org/2004/07/MCFWcfService.Model")]
    public enum DeviceType : int
    {
        [System.Runtime.Serialization.EnumMember()]
        Device_Type_Unknown = 0,

        [System.Runtime.Serialization.EnumMember()]
        Device_Type_Phone = 1,

        [System.Runtime.Serialization.EnumMember()]
        Device_Type_Tablet = 2,

        [System.Runtime.Serialization.EnumMember()]
        Device_Type_Watch = 3,

        [System.Runtime.Serialization.EnumMember()]
        Device_Type_TV = 4,

        [System.Runtime.Serialization.EnumMember()]
        Device_Type_PC = 5,
    }
}
