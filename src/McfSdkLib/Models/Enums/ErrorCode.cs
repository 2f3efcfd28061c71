namespace McfSdkLib.Models.Enums
{
    /// <summary>
    /// Result of an SDK call. The Core's error numbers (MCFCoreService.ErrorCode) are cast into it as they are.
    /// </summary>
    public enum ErrorCode
    {
        Success = 0,
        NO_ERROR = 0,
        MCF_RESULT_SUCCESS = 0,

        IsNull = 9001,
        McfCoreNotInitialized = 9002,
        SdkFinalizeFailed = 9003,
        SessionNotInitialized = 9004,
        CouldNotGetMacAddress = 9005,
        NotSupported = 9006,
        FAILED_CORE = 9007,

        MCF_RESULT_DISCONNECTED = 9100,
        DISCONNECTED_BY_APP = 9101,
        DISCONNECTED_BY_REMOTE_PEER = 9102,
        DISCONNECTED_BY_NETWORK_ERROR = 9103,
        DISCONNECTED_NOT_SUPPORTED = 9104,
    }
}
