/*
 * Describes the Core service as the SDK drives it: lifecycle calls, sub-services, events, and
 * single requests that take an app id or a Bluetooth MAC. ConnectivityManager polls liveness
 * through CanCheckCoreProcess, IsRunning or IsServiceRunning, and GetMCFInfo. It keeps the session
 * alive with KeepAliveTimeout and KeepAliveAsync, and moves the client between states with
 * TryRecoveryFaultedState and AbortCore.
 */
using System;
using System.Threading.Tasks;
using McfSdkLib.Core.Events;
using McfSdkLib.Models;
using McfSdkLib.Models.Enums;
using McfSdkLib.Models.WifiDirect;

namespace McfSdkLib.Core
{
    /// <summary>
    /// The Core service as the SDK uses it.
    /// </summary>
    public interface IMcfCore
    {
        /// <summary>
        /// CoreConnectivityManager reports Initialized only when GetMCFInfo says Running and this
        /// is true.
        /// </summary>
        bool IsInitialized { get; }
        /// <summary>
        /// Keep-alives are sent every third of this span, so 30 s gives a ping every 10 s.
        /// </summary>
        TimeSpan KeepAliveTimeout { get; }
        ICoreDiscovery Discovery { get; }
        ICoreSimpleMessage SimpleMessage { get; }
        ICoreSession Session { get; }

        event CoreEvents.ErrorOccurredEventHandler ErrorOccurred;
        event CoreEvents.InitCompletedEventHandler InitCompleted;
        event CoreEvents.SetResourceInfoStatusEventHandler SetResourceInfoStatus;
        event CoreEvents.WifiInfoUpdatedEventHandler WifiInfoUpdated;
        event CoreEvents.AppActionChangedEventHandler AppActionChanged;

        void SetAppId(AppId appId);
        bool IsRunning();
        Task<bool> IsServiceInstalledAsync();
        bool IsServiceRunning();
        Task StartAsync();
        Task<ErrorCode> InitializeAsync(string mcfSdkVersion, ApplicationInfo applicationInfo);
        void Deinitialize();
        void AbortCore();
        /// <summary>
        /// The core monitor calls this when a poll finds the Core up after Info last said Down,
        /// before it reads the Core's info again.
        /// </summary>
        void TryRecoveryFaultedState();
        /// <summary>
        /// When true, the monitor asks IsRunning; otherwise it asks IsServiceRunning.
        /// </summary>
        bool CanCheckCoreProcess();
        void StartNetworkInfoListener();
        void RegisterResponseConnectionCallback();
        /// <summary>
        /// May throw; CoreConnectivityManager logs the exception and treats it as a Down status.
        /// </summary>
        MCFInfo GetMCFInfo();
        string GetMyBluetoothMacAddress();
        /// <summary>
        /// The keep-alive timer tolerates a null task and logs a faulted one.
        /// </summary>
        Task KeepAliveAsync();
        CoreUpdateType EvaluateCoreInstalled();
        ErrorCode SetWifiDirectStatus(WifiDirectConnectionInfo connectionInfo);
        WifiDirectConnectionInfo GetWifiDirectStatus(AppId appId);
        ErrorCode SetResourceInfo(int resourceId, string resourceValue);
        (ErrorCode, string) GetResourceInfo(string btMac, int resourceId);
        ErrorCode RegisterAppActionListener(int state);
        ErrorCode InvokeAction(string btMac, ActionInfo actionInfo);
    }
}
