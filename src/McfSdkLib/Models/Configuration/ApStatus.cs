namespace McfSdkLib.Models.Configuration
{
    /// <summary>
    /// Wi-Fi access point of a remote device as the Core reports it in OnApStatus.
    /// </summary>
    public enum ApStatus
    {
        NotConnected = 0,
        ConnectedToSameAp = 1,
        ConnectedToOtherAp = 2,
    }
}
