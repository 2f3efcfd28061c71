/*
 * Small data carriers handed to applications: Core info, Wi-Fi interface status, app actions and
 * connectivity-change arguments. CommonValidator admits calls only when an MCFInfo's Status is
 * Initialized.
 */
using System;
using McfSdkLib.Models.Enums;
using McfSdkLib.Models.Policy;

namespace McfSdkLib.Models
{
    public class MCFInfo
    {
        public McfCoreStatus Status { get; set; }
        public string Version { get; set; }
    }

    public class ContinuityWifiInfo
    {
        public WifiNetworkInterface Type { get; set; }
        public ContinuityWifiInfoStatus Status { get; set; }
        public int Frequency { get; set; }
    }

    public class ActionInfo
    {
        public string ActionData { get; set; }
        public AppId TargetAppId { get; set; }
    }

    public enum ConnectivityStatus
    {
        Disconnected = 0,
        Connected = 1,
    }

    public class ConnectivityStatusEventArgs : EventArgs
    {
        public ConnectivityStatus Status { get; set; }
        /// <summary>
        /// Carries an overall status plus separate Wi-Fi and Ethernet statuses.
        /// </summary>
        public ConnectivityStatus WifiStatus { get; set; }
        public ConnectivityStatus EthernetStatus { get; set; }
    }
}
