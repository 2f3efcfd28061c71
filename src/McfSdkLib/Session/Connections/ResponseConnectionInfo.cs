/*
 * Carries the arguments of SessionManager.ResponseConnection to Core.Session.ResponseConnection as
 * one object, with the device id already turned into its Bluetooth MAC.
 */
using McfSdkLib.Models.Policy;

namespace McfSdkLib.Session.Connections
{
    public class ResponseConnectionInfo
    {
        public string DeviceBtMac { get; set; }
        public NetworkType NetworkType { get; set; }
        public int Port { get; set; }
        public WifiNetworkInterface RequiredWifiInterface { get; set; }
        public int Status { get; set; }
    }
}
