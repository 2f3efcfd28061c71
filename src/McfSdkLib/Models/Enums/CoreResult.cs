namespace McfSdkLib.Models.Enums
{
    /// <summary>
    /// Result reported by the Core in its callbacks: the Core's error numbers that the SDK knows.
    /// </summary>
    public enum CoreResult
    {
        Invalid = -1,
        AllRight = 0,
        Failure = 1,
        PermissionDenied = 2,
        DiscoveryIllegalArgumentError = 1001,
        DiscoveryInitializationError = 1002,
        DiscoveryUnavailableError = 1003,
        BluetoothDeviceError = 1004,
        AdvertisementIllegalArgumentError = 1005,
        AdvertisementInitializationError = 1006,
        AdvertisementUnavailableError = 1007,
        SimpleMessageSizeLimitExceededError = 2005,
        ResourceNotFound = 7001,
    }
}
