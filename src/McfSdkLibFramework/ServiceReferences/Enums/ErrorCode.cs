namespace McfSdkLibFramework.MCFCoreService
{
    using System.Runtime.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ErrorCode", Namespace="http://schemas.datacontract.org/2004/07/MCFCoreCommon")]
    public enum ErrorCode : int
    {
        [System.Runtime.Serialization.EnumMember()]
        UnknownError = -1,

        [System.Runtime.Serialization.EnumMember()]
        Success = 0,

        [System.Runtime.Serialization.EnumMember()]
        Failure = 1,

        [System.Runtime.Serialization.EnumMember()]
        SessionNotCreated = 2,

        [System.Runtime.Serialization.EnumMember()]
        InitializeIllegalArgumentError = 3,

        [System.Runtime.Serialization.EnumMember()]
        InitializeUnavailableError = 4,

        [System.Runtime.Serialization.EnumMember()]
        WrongBTMacRequested = 5,

        [System.Runtime.Serialization.EnumMember()]
        WrongPortRangeRequested = 6,

        [System.Runtime.Serialization.EnumMember()]
        UnSupportedApiRequested = 7,

        /// <summary>
        /// 제조사 정책에 의해 연속성 기능이 제한될 때
        /// </summary>
        [System.Runtime.Serialization.EnumMember()]
        NotSupportedManufacturer = 8,

        [System.Runtime.Serialization.EnumMember()]
        DiscoveryIllegalArgumentError = 1001,

        [System.Runtime.Serialization.EnumMember()]
        DiscoveryInitializationError = 1002,

        [System.Runtime.Serialization.EnumMember()]
        DiscoveryUnavailableError = 1003,

        [System.Runtime.Serialization.EnumMember()]
        BluetoothDeviceError = 1004,

        [System.Runtime.Serialization.EnumMember()]
        AdvertisementIllegalArgumentError = 1005,

        [System.Runtime.Serialization.EnumMember()]
        AdvertisementInitializationError = 1006,

        [System.Runtime.Serialization.EnumMember()]
        AdvertisementUnavailableError = 1007,

        [System.Runtime.Serialization.EnumMember()]
        SimpleMessageIllegalArgumentError = 2001,

        [System.Runtime.Serialization.EnumMember()]
        SimpleMessageInitializationError = 2002,

        [System.Runtime.Serialization.EnumMember()]
        SimpleMessageUnavailableError = 2003,

        [System.Runtime.Serialization.EnumMember()]
        SimpleMessageNotFoundError = 2004,

        [System.Runtime.Serialization.EnumMember()]
        SimpleMessageSizeLimitExceededError = 2005,

        [System.Runtime.Serialization.EnumMember()]
        BtInitializationFailed = 2201,

        [System.Runtime.Serialization.EnumMember()]
        AuthenticationFailed = 2202,

        [System.Runtime.Serialization.EnumMember()]
        WiFiInitializationFailed = 2203,

        [System.Runtime.Serialization.EnumMember()]
        WiFiAPNotConnected = 2204,

        [System.Runtime.Serialization.EnumMember()]
        WiFiAPInfoNone = 2205,

        [System.Runtime.Serialization.EnumMember()]
        WiFiLocalIPNone = 2206,

        [System.Runtime.Serialization.EnumMember()]
        AuthenticationTimeOut = 2207,

        [System.Runtime.Serialization.EnumMember()]
        OperationCancelled = 2208,

        [System.Runtime.Serialization.EnumMember()]
        MessageTimeout = 2209,

        [System.Runtime.Serialization.EnumMember()]
        SAUnsignedInError = 3001,

        [System.Runtime.Serialization.EnumMember()]
        SAAccessTokenExpiredError = 3002,

        [System.Runtime.Serialization.EnumMember()]
        SASignedInRequiredToUpdateAccessTokenError = 3003,

        [System.Runtime.Serialization.EnumMember()]
        SASignedInRequiredToActivateError = 3004,

        [System.Runtime.Serialization.EnumMember()]
        SAReSignInRequiredError = 3005,

        [System.Runtime.Serialization.EnumMember()]
        SAUnknownError = 3006,

        [System.Runtime.Serialization.EnumMember()]
        QuavilorAccountUserSignOutError = 3007,

        [System.Runtime.Serialization.EnumMember()]
        SASignInFailedError = 3008,

        [System.Runtime.Serialization.EnumMember()]
        QuavilorAccountNotInstalled = 3009,

        [System.Runtime.Serialization.EnumMember()]
        SCUserServerError = 4001,

        [System.Runtime.Serialization.EnumMember()]
        SCDeviceServerError = 4002,

        [System.Runtime.Serialization.EnumMember()]
        BluetoothStateOff = 5001,

        [System.Runtime.Serialization.EnumMember()]
        WiFiStateOff = 5002,

        [System.Runtime.Serialization.EnumMember()]
        BluetoothStateOn = 5003,

        [System.Runtime.Serialization.EnumMember()]
        BluetoothInfoNotFoundError = 5004,

        [System.Runtime.Serialization.EnumMember()]
        WiFiDirectMultipleGuestRoleNotAllowed = 5005,

        [System.Runtime.Serialization.EnumMember()]
        WiFiDirectConnectionFailed = 5006,

        [System.Runtime.Serialization.EnumMember()]
        SPPServiceNotFound = 5011,

        [System.Runtime.Serialization.EnumMember()]
        SPPSocketConnectionError = 5012,

        [System.Runtime.Serialization.EnumMember()]
        RemoteBluetoothDeviceNotFound = 5021,

        [System.Runtime.Serialization.EnumMember()]
        ResponseRejectNoInformation = 6001,

        [System.Runtime.Serialization.EnumMember()]
        ResponseRejectBusy = 6002,

        [System.Runtime.Serialization.EnumMember()]
        ResponseRejectNoSession = 6003,

        [System.Runtime.Serialization.EnumMember()]
        ResponseRejectUnavailableNetwork = 6004,

        [System.Runtime.Serialization.EnumMember()]
        ResponseRejectNotSameAP = 6005,

        [System.Runtime.Serialization.EnumMember()]
        ResponseRejectDeviceNotFound = 6006,

        [System.Runtime.Serialization.EnumMember()]
        ResponseRejectAlreadyConnected = 6007,

        [System.Runtime.Serialization.EnumMember()]
        ResponseRejectByOtherConnection = 6008,

        [System.Runtime.Serialization.EnumMember()]
        ResponseRejectByNetworkRestriction = 6009,

        [System.Runtime.Serialization.EnumMember()]
        ResponseRejectStarTopologyUnsupported = 6010,

        [System.Runtime.Serialization.EnumMember()]
        ResponseRejectNotConnectable = 6011,

        [System.Runtime.Serialization.EnumMember()]
        ResponseRejectTimeOut = 6601,

        [System.Runtime.Serialization.EnumMember()]
        ResponseRejectPeerCoreStarTopologyUnsupported = 6602,

        [System.Runtime.Serialization.EnumMember()]
        ResponseRejectPeerSDKStarTopologyUnsupported = 6603,

        [System.Runtime.Serialization.EnumMember()]
        ResponseRejectPCMonitorIsOff = 6604,

        [System.Runtime.Serialization.EnumMember()]
        ResourceNotFound = 7001,

        [System.Runtime.Serialization.EnumMember()]
        ResourceNotSupported = 7002,

        [System.Runtime.Serialization.EnumMember()]
        ResourceDeviceNotFound = 7003,

        [System.Runtime.Serialization.EnumMember()]
        DuplicateResourceFound = 7004,

        [System.Runtime.Serialization.EnumMember()]
        ResourceInvalidData = 7005,

        [System.Runtime.Serialization.EnumMember()]
        ResourceInvalidID = 7006,

        [System.Runtime.Serialization.EnumMember()]
        BacgroundAppPermissionDeniedByUser = 8001,
        [System.Runtime.Serialization.EnumMember()]
        BacgroundAppPermissionDeniedBySystemPolicy = 8002,
        [System.Runtime.Serialization.EnumMember()]
        BacgroundAppPermissionUnspecified = 8003,

        [System.Runtime.Serialization.EnumMember()]
        LocationPermissionNotAvailable = 8011,
    }
}
