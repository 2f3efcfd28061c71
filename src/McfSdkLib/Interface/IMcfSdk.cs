/*
 * Defines the facade an application holds. It has lifecycle calls, queries about the local device,
 * connectivity and Core version, Wi-Fi Direct and app-action calls, and one property per area
 * manager. Its events report Core status, connectivity, Core errors, init completion, Wi-Fi info
 * and app actions. The example program calls Initialize first and goes on to query only when it
 * returns Success.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using McfSdkLib.Discovery;
using McfSdkLib.Models;
using McfSdkLib.Models.Enums;
using McfSdkLib.Models.WifiDirect;
using McfSdkLib.ResourceSharing;
using McfSdkLib.Session;
using McfSdkLib.SimpleMessage;
using McfSdkLib.Stream.Server;
using McfSdkLib.Utility;

namespace McfSdkLib.Interface
{
    /// <summary>
    /// The SDK as an application uses it.
    /// </summary>
    public interface IMcfSdk
    {
        event EventHandler CoreStatusChanged;
        event EventHandler<ConnectivityStatusEventArgs> ConnectivityStatusChanged;
        event EventHandler<ConnectivityStatusEventArgs> BluetoothConnectivityStatusChanged;
        event EventHandler<CoreResult> CoreErrorOccurred;
        event UtilityEvents.InitCompletedEventHandler InitCompleted;
        event EventHandler<List<ContinuityWifiInfo>> WifiInfoUpdated;
        event UtilityEvents.AppActionChangedEventHandler AppActionChanged;

        ISessionManager SessionManager { get; }
        IDiscoveryManager DiscoveryManager { get; }
        ISimpleMessageManager SimpleMessageManager { get; }
        IResourceSharing ResourceSharing { get; }
        IStreamServer StreamServer { get; }
        MCFInfo Info { get; }

        /// <summary>
        /// The result is an int. Callers compare it with (int)ErrorCode.Success.
        /// </summary>
        Task<int> Initialize(AppId appId, bool runCore, ApplicationInfo applicationInfo);
        int Finalize();
        string GetSdkVersion();
        Device GetMyDevice();
        ConnectivityStatus GetConnectivityStatus();
        ConnectivityStatus GetBluetoothConnectivityStatus();
        CoreUpdateType CheckCoreVersion();
        ErrorCode SetWifiDirectStatus(WifiDirectConnectionInfo connectionInfo);
        /// <summary>
        /// Failures can be reported through the returned info's Error field, as WithError builds
        /// it, rather than as a separate code.
        /// </summary>
        WifiDirectConnectionInfo GetWifiDirectStatus(AppId appId);
        ErrorCode RegisterAppActionListener(int state);
        ErrorCode InvokeAction(string deviceId, ActionInfo actionInfo);
    }
}
