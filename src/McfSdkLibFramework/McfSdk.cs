/*
 * Wraps one shared core object, held in a process-wide context, behind a single entry point that
 * also owns the session, discovery, simple-message, resource-sharing and stream-server managers.
 * The constructor creates the core and subscribes to its callbacks, while Initialize attaches
 * connectivity handlers, starts or checks the core, initializes it and only then registers
 * network, connectivity and response listeners. Most public calls first run CheckPreConditions
 * against the current Info and return an error-carrying value instead of throwing. Finalize undoes
 * this in order: it stops discovery, closes sessions, deinitializes the core, resets the
 * connectivity singleton and shuts the logger down. Core and connectivity callbacks are relayed to
 * this class's public events.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;
using McfSdkLib.Common;
using McfSdkLib.Core;
using McfSdkLib.Core.Events;
using McfSdkLib.Discovery;
using McfSdkLib.Interface;
using McfSdkLib.Models;
using McfSdkLib.Models.Connection;
using McfSdkLib.Models.Enums;
using McfSdkLib.Models.WifiDirect;
using McfSdkLib.Logging;
using McfSdkLib.ResourceSharing;
using McfSdkLib.Session;
using McfSdkLib.SimpleMessage;
using McfSdkLib.Stream.Server;
using McfSdkLib.Support;
using McfSdkLib.Utility;
using McfSdkLibFramework.Core;
using EventArgs = System.EventArgs;

namespace McfSdkLibFramework
{
    /// <summary>
    /// Much of its state lives in singletons (GlobalContext.Instance and
    /// ConnectivityManager.Instance), so constructing a second instance replaces the core that
    /// every instance sees.
    /// </summary>
    public class McfSdk : IMcfSdk
    {
        /// <summary>
        /// Caches the local device after the first successful GetMyDevice call; Finalize does not
        /// clear it.
        /// </summary>
        private Device myDevice;
        private CommonValidator commonValidator;

        public event EventHandler CoreStatusChanged;
        public event EventHandler<ConnectivityStatusEventArgs> ConnectivityStatusChanged;
        public event EventHandler<ConnectivityStatusEventArgs> BluetoothConnectivityStatusChanged;
        public event EventHandler<CoreResult> CoreErrorOccurred;
        public event UtilityEvents.InitCompletedEventHandler InitCompleted;
        public event EventHandler<List<ContinuityWifiInfo>> WifiInfoUpdated;
        public event UtilityEvents.AppActionChangedEventHandler AppActionChanged;

        internal SessionManager SessionManagerInternal { get; private set; }
        internal DiscoveryManager DiscoveryManagerInternal { get; private set; }
        internal SimpleMessageManager SimpleMessageManagerInternal { get; private set; }
        /// <summary>
        /// Resolved on every access, so the Core assigned in the constructor is the one every
        /// member of this class uses.
        /// </summary>
        internal McfSdkLib.Context.GlobalContext globalContext => McfSdkLib.Context.GlobalContext.Instance;

        public ISessionManager SessionManager => SessionManagerInternal;
        public IDiscoveryManager DiscoveryManager => DiscoveryManagerInternal;
        public ISimpleMessageManager SimpleMessageManager => SimpleMessageManagerInternal;

        public IResourceSharing ResourceSharing { get; }
        public IStreamServer StreamServer { get; private set; }
        /// <summary>
        /// May be null before the connectivity manager has data, which is why callers compare it
        /// with the null-conditional operator.
        /// </summary>
        public MCFInfo Info => ConnectivityManager.Instance.Info;
        
        /// <summary>
        /// Asks the core for fresh info through CoreConnectivityManager, which is a different path
        /// from the cached Info property.
        /// </summary>
        internal async Task<MCFInfo> GetMcfInfo()
        {
            return await CoreConnectivityManager.Instance.UpdateMcfInfo(globalContext.Core);
        }

        public McfSdk() : this(new McfServiceProvider())
        {
        }
        /// <summary>
        /// Core callbacks are attached before the managers are built, and the session manager is
        /// created before StreamServer because StreamServer takes it as an argument.
        /// </summary>
        internal McfSdk(IMcfServiceProvider mcfServiceProvider)
        {
            globalContext.Core = new McfCore(mcfServiceProvider);
            globalContext.Core.ErrorOccurred += OnCoreErrorOccurred;
            globalContext.Core.WifiInfoUpdated += OnWifiInfoUpdated;
            globalContext.Core.InitCompleted += OnInitCompleted;
            globalContext.Core.AppActionChanged += OnAppActionChanged;
            commonValidator = new CommonValidator(new UtilityCommonErrors());

            SessionManagerInternal = new SessionManager();
            SimpleMessageManagerInternal = new SimpleMessageManager();
            DiscoveryManagerInternal = new DiscoveryManager();
            ResourceSharing = new ResourceSharingManager();
            StreamServer = new StreamServer(SessionManagerInternal);
        }


        /// <summary>
        /// Returns an ErrorCode cast to int. The app id is set before the null check, so a call
        /// with null applicationInfo still changes the core's app id and then returns IsNull. If
        /// the core is not running and runCore is false, it returns McfCoreNotInitialized without
        /// starting anything.
        /// </summary>
        public async Task<int> Initialize(AppId appId, bool runCore, ApplicationInfo applicationInfo)
        {
            Logger.LogDebug("[+]");
            globalContext.Core.SetAppId(appId);

            if (applicationInfo == null)
            {
                Logger.LogDebug("[-]");
                return (int)ErrorCode.IsNull;
            }

            // The logger is initialized first so the steps below are logged under this app id and
            // package family name.
            Logger.Initialize(appId, applicationInfo.PackageFamilyName);
            CreateConnectivityManager();

            // Passed to InitializeAsync even when it is empty because reading the assembly version
            // failed.
            string sdkVersion = GetSdkVersion();

            if (globalContext.Core.IsRunning() == false)
            {
                Logger.LogInfo("MCF Core not running!");
                if (runCore)
                {
                    Logger.LogInfo("Starting McfCore");
                    await globalContext.Core.StartAsync();
                }
                else
                {
                    Logger.LogDebug("[-]");
                    return (int)ErrorCode.McfCoreNotInitialized;
                }
            }

            // Refreshes core info before initialization; the returned info is not used here.
            await CoreConnectivityManager.Instance.UpdateMcfInfo(globalContext.Core);

            // A failed initialization returns the core's own code, so callers can get codes other
            // than the ones listed in this method.
            ErrorCode res = await globalContext.Core.InitializeAsync(sdkVersion, applicationInfo);
            if (res.Failed())
            {
                Logger.LogDebug("[-]");
                return (int)res;
            }

            // Any exception from starting keep-alive or the core monitor becomes
            // McfCoreNotInitialized, and the inner exception is logged as well.
            try
            {
                ConnectivityManager.Instance.StartKeepAlive();
                ConnectivityManager.Instance.StartCoreMonitor();
            }
            catch (Exception e)
            {
                Logger.LogException(e);
                if (e.InnerException != null)
                {
                    Logger.LogException(e.InnerException);
                }
                return (int)ErrorCode.McfCoreNotInitialized;
            }

            // Checked after the monitor starts. A null Info also fails here, because null does not
            // equal Initialized.
            if (Info?.Status != McfCoreStatus.Initialized)
            {
                Logger.LogError($"Error: {ErrorCode.McfCoreNotInitialized.ToLongString()}. Quavilor Continuity Service not running!");
                Logger.LogDebug("[-]");
                return (int)ErrorCode.McfCoreNotInitialized;
            }

            // These listeners are registered only on the full success path, so an early return
            // leaves them unregistered.
            globalContext.Core.StartNetworkInfoListener();
            SessionManagerInternal.RegisterConnectivityEvents();
            globalContext.Core.RegisterResponseConnectionCallback();

            Logger.LogWarn("MCFSDK Initialized");
            Logger.LogDebug("[-]");
            return (int)ErrorCode.Success;
        }

        /// <summary>
        /// Exceptions thrown by CoreStatusChanged subscribers are caught and logged here; the Wi-Fi
        /// and Bluetooth relays below do not catch subscriber exceptions.
        /// </summary>
        private void ConnectivityManager_CoreConnectivityStatusChanged(object sender, ConnectivityStatusEventArgs e)
        {
            try
            {
                CoreStatusChanged?.Invoke(this, EventArgs.Empty);
            }
            catch (Exception e1)
            {
                Logger.LogWarn($"No action is required. ({e1.GetType()})");
                Logger.LogException(e1);
            }
            
        }

        /// <summary>
        /// The returned code comes only from CloseCoreSession; a session-manager close failure is
        /// logged but does not change it. Exceptions are not caught, yet the finally block still
        /// finalizes the logger, after the last two log lines.
        /// </summary>
        public int Finalize()
        {
            Logger.LogDebug("[+]");
            try
            {
                DiscoveryManagerInternal.StopDiscovery();

                CloseSessionManagerSession();

                ErrorCode result = CloseCoreSession();

                globalContext.Core.Deinitialize();
                ConnectivityManager.Reset();

                Logger.LogInfo($"Result: {result}");
                return (int)result;
            }
            finally
            {
                Logger.LogWarn("MCFSDK Finalized");
                Logger.LogDebug("[-]");
                Logger.FinalizeLogger();
            }
        }

        /// <summary>
        /// Returns SdkFinalizeFailed when the core is not Initialized, including when Info is null,
        /// or when the core's CloseSession fails; otherwise it returns Success.
        /// </summary>
        private ErrorCode CloseCoreSession()
        {
            ErrorCode result = ErrorCode.Success;
            if (Info?.Status == McfCoreStatus.Initialized)
            {
                Logger.LogDebug("Finalize(): calling Core CloseSession()");
                if (globalContext.Core.Session.CloseSession().Failed())
                {
                    result = ErrorCode.SdkFinalizeFailed;
                }
            }
            else
            {
                Logger.LogError($"Error: {ErrorCode.SdkFinalizeFailed.ToLongString()}. Quavilor Continuity Service not running!");
                result = ErrorCode.SdkFinalizeFailed;
            }
            return result;
        }

        private void CloseSessionManagerSession()
        {
            var result = (ErrorCode)SessionManagerInternal.CloseSession();
            // SessionNotInitialized means no session was open, so it is not logged as an error.
            if (result.Failed() && result != ErrorCode.SessionNotInitialized)
            {
                Logger.LogError("Error: " + result.ToLongString());
            }
        }

        /// <summary>
        /// Returns an empty string if the assembly version cannot be read; that path logs the exit
        /// marker twice.
        /// </summary>
        public string GetSdkVersion()
        {
            Logger.LogDebug("[+]");
            string version = string.Empty;
            try
            {
                version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                Logger.LogWarn("SDK version: " + version);
            }
            catch (Exception e)
            {
                Logger.LogDebug("[-]");
                Logger.LogException(e);
            }
            Logger.LogDebug("[-]");
            return version;
        }

        /// <summary>
        /// Errors are returned as Device.WithError rather than null. A failed lookup is not cached,
        /// so the next call tries again, while a success is returned from the cache from then on.
        /// </summary>
        public Device GetMyDevice()
        {
            Logger.LogDebug("[+]");
            ErrorCode res = CheckPreConditions();
            if(res.Failed()){
                Logger.LogDebug("[-]");
                return Device.WithError(res);
            }

            if (myDevice != null)
            {
                Logger.LogDebug("[-]");
                return myDevice;
            }

            res = TryGetMyBluetoothMacAddress(out var address);
            if(res.Failed()){
                Logger.LogDebug("[-]");
                return Device.WithError(res);
            }

            myDevice = Device.FromMyDevice(address);
            // Registers the local device in the shared device map under its DeviceId so later
            // lookups by id can find it.
            globalContext.DeviceHelper.AddOrUpdate(myDevice.DeviceId, myDevice);
            Logger.LogInfo("Device: " + myDevice.MaskedDeviceId);
            Logger.LogDebug("[-]");
            return myDevice;
        }

        public ConnectivityStatus GetConnectivityStatus()
        {
            ConnectivityStatus status = ConnectivityManager.Instance.GetConnectivityStatus();
            Logger.LogInfo($"GetConnectivityStatus(): {status}");
            return status;
        }

        public ConnectivityStatus GetBluetoothConnectivityStatus()
        {
            ConnectivityStatus status = ConnectivityManager.Instance.GetBluetoothConnectivityStatus();
            Logger.LogInfo($"GetBluetoothConnectivityStatus(): {status}");
            return status;
        }

        /// <summary>
        /// The out value is always assigned, built from whatever string the core call left, which
        /// stays empty if the lambda did not set it. A failed core call takes precedence over an
        /// invalid address.
        /// </summary>
        private ErrorCode TryGetMyBluetoothMacAddress(out MacAddress macAddress)
        {
            Logger.LogInfo("Calling: GetMyBluetoothMacAddress()");
            var macAddressValue = string.Empty;
            var result = CoreApiHelper.CallCoreApi(() =>
            {
                macAddressValue = globalContext.Core.GetMyBluetoothMacAddress();
            });
            macAddress = new MacAddress(macAddressValue);
            Logger.LogInfo($"MacAddress: {macAddressValue}");

            if (result.Failed())
            {
                return result;
            }

            if (!macAddress.IsValid())
            {
                return ErrorCode.CouldNotGetMacAddress;
            }

            return ErrorCode.Success;
        }

        private ErrorCode CheckPreConditions([CallerMemberName] string member = "", params object[] parameters)
        {
            // CallerMemberName fills in the public method's name, for example "GetMyDevice", so
            // the validator can judge preconditions per API. The shown callers pass no extra
            // parameters.
            return commonValidator.CheckPreConditions(member, Info, parameters);
        }

        private void ConnectivityManager_WifiConnectivityStatusChanged(object sender, ConnectivityStatusEventArgs e)
        {
            Logger.LogInfo($"Connectivity: {e.Status} - Wifi: {e.WifiStatus} - Ethernet: {e.EthernetStatus}");
            ConnectivityStatusChanged?.Invoke(this, e);
        }

        private void ConnectivityManager_BluetoothConnectivityStatusChanged(object sender, ConnectivityStatusEventArgs e)
        {
            Logger.LogInfo($"Bluetooth {e.Status}");
            BluetoothConnectivityStatusChanged?.Invoke(this, e);
        }

        private void CreateConnectivityManager()
        {
            // Removing each handler before adding it keeps a single subscription when Initialize
            // runs more than once; removing a handler that is not attached does nothing.
            ConnectivityManager.Instance.ConnectivityStatusChanged -= ConnectivityManager_WifiConnectivityStatusChanged;
            ConnectivityManager.Instance.BluetoothConnectivityStatusChanged -= ConnectivityManager_BluetoothConnectivityStatusChanged;
            ConnectivityManager.Instance.CoreConnectivityStatusChanged -= ConnectivityManager_CoreConnectivityStatusChanged;
            ConnectivityManager.Instance.ConnectivityStatusChanged += ConnectivityManager_WifiConnectivityStatusChanged;
            ConnectivityManager.Instance.BluetoothConnectivityStatusChanged += ConnectivityManager_BluetoothConnectivityStatusChanged;
            ConnectivityManager.Instance.CoreConnectivityStatusChanged += ConnectivityManager_CoreConnectivityStatusChanged;
        }

        private void OnCoreErrorOccurred(CoreResult result)
        {
            Logger.LogError("Core result = " + result.ToLongString());
            // On PermissionDenied with an initialized core, the code tries to reopen the session,
            // and a successful reopen hides the error from subscribers. Short-circuit evaluation
            // means OpenSession runs only when the first two conditions hold.
            if (result == CoreResult.PermissionDenied && globalContext.Core.IsInitialized && globalContext.Core.Session.OpenSession())
            {
                return;
            }
            CoreErrorOccurred?.Invoke(this, result);
        }

        private void OnInitCompleted(CoreResult result, CoreResult bgPermissionStatus)
        {
            InitCompleted?.Invoke(result, bgPermissionStatus);
        }

        private void OnAppActionChanged(string btMac, ActionInfo actionInfo)
        {
            Logger.LogDebug("[+]");
            // A null or empty MAC gives a null device id, which is still passed to the device map
            // and to subscribers.
            string deviceId = string.IsNullOrEmpty(btMac) ? null : new MacAddress(btMac).ToDeviceId();
            TryAddDeviceMap(deviceId, btMac);
            Logger.LogInfo($"AppActionChanged for device {StringMasker.MaskDeviceId(deviceId)}");
            AppActionChanged?.Invoke(deviceId, actionInfo);
            Logger.LogDebug("[-]");
        }

        private void TryAddDeviceMap(string deviceId, string btMac)
        {
            // Adds a placeholder Device holding only the MAC when the id is not yet valid in the
            // map, so a later InvokeAction with this id can find the MAC again.
            if (!globalContext.DeviceHelper.IsValidDeviceId(deviceId))
            {
                globalContext.DeviceHelper.AddOrUpdate(deviceId, new Device { BtMac = btMac });
            }
        }

        private void OnWifiInfoUpdated(List<ContinuityWifiInfo> continuityWifiInfos)
        {
            Logger.LogDebug("[+]");
            Logger.LogInfo($"WifiInfoList size: {continuityWifiInfos.Count}");
            StringBuilder wifiInfo = new StringBuilder();
            for (int i = 0; i < continuityWifiInfos.Count; i++)
            {
                ContinuityWifiInfo info = continuityWifiInfos[i];
                Logger.LogInfo($"WifiInfo {i}: Frequency -> {info.Frequency} - Status -> {info.Status} - Type -> {info.Type}");
                // Any status other than On is summarized as "Off", so the summary reads like
                // "TypeA: On TypeB: Off " with a trailing space.
                string status = info.Status.Equals(ContinuityWifiInfoStatus.On) ? "On" : "Off";
                wifiInfo.Append($"{info.Type}: {status} ");
            }

            Logger.LogWarn(wifiInfo.ToString());
            WifiInfoUpdated?.Invoke(this, continuityWifiInfos);
            Logger.LogDebug("[-]");
        }

        public CoreUpdateType CheckCoreVersion()
        {
            Logger.LogDebug("[+]");
            try
            {
                // Blocks on the async check with .Result. Any exception, including one wrapped by
                // .Result, is caught below and reported as Optional.
                if (!globalContext.Core.IsServiceInstalledAsync().Result)
                {
                    Logger.LogError("Core not installed");
                    Logger.LogDebug("[-]");
                    return CoreUpdateType.Not_Installed;
                }

                CoreUpdateType updateCoreType = globalContext.Core.EvaluateCoreInstalled();

                Logger.LogInfo($"UpdateCoreType: {updateCoreType}");
                Logger.LogDebug("[-]");
                return updateCoreType;
            }
            catch (Exception e)
            {
                Logger.LogException(e);
                Logger.LogDebug("[-]");
                return CoreUpdateType.Optional;
            }
        }

        public ErrorCode SetWifiDirectStatus(WifiDirectConnectionInfo connectionInfo)
        {
            Logger.LogDebug("[+]");
            // Logs the incoming info before the precondition check, so rejected calls are logged
            // too.
            Logger.LogInfo($"{connectionInfo}");
            ErrorCode result = CheckPreConditions();
            if (result.Failed())
            {
                Logger.LogDebug("[-]");
                return result;
            }
            result = globalContext.Core.SetWifiDirectStatus(connectionInfo);
            if (result.Failed())
            {
                Logger.LogError("Could not set the Wi-Fi Direct status.");
            }
            Logger.LogDebug("[-]");
            return result;
        }

        public WifiDirectConnectionInfo GetWifiDirectStatus(AppId appId)
        {
            Logger.LogDebug("[+]");
            ErrorCode res = CheckPreConditions();
            if(res.Failed())
            {
                Logger.LogDebug("[-]");
                return WifiDirectConnectionInfo.WithError(res);
            }

            // appId only selects which status the core returns; the precondition check does not
            // use it.
            WifiDirectConnectionInfo info = globalContext.Core.GetWifiDirectStatus(appId);
            Logger.LogInfo($"[{appId}] {info}");
            Logger.LogDebug("[-]");
            return info;
        }

        internal void AbortCore()
        {
            globalContext.Core.AbortCore();
        }

        public ErrorCode RegisterAppActionListener(int state)
        {
            Logger.LogDebug("[+]");
            Logger.LogWarn($"Public API: RegisterAppActionListener {state}");

            // The capability check runs before the precondition check, so an older core returns
            // NotSupported even when preconditions would fail. That path skips the exit log
            // marker.
            if (!CoreCompatibilityChecker.HasInvokeAction())
            {
                Logger.LogError("Current MCF Core does not support RegisterAppActionListener.");
                return ErrorCode.NotSupported;
            }

            ErrorCode result = CheckPreConditions();
            if (result.Failed())
            {
                Logger.LogDebug("[-]");
                return result;
            }

            // The state value is passed to the core unchanged; this method does not validate it.
            result = globalContext.Core.RegisterAppActionListener(state);

            Logger.LogDebug("[-]");
            return result;
        }

        public ErrorCode InvokeAction(string deviceId, ActionInfo actionInfo)
        {
            Logger.LogDebug("[+]");
            Logger.LogWarn($"Public API: InvokeAction - deviceId: {deviceId}, AppId: {actionInfo.TargetAppId}");

            if (!CoreCompatibilityChecker.HasInvokeAction())
            {
                Logger.LogError("Current MCF Core does not support InvokeAction.");
                return ErrorCode.NotSupported;
            }

            ErrorCode result = CheckPreConditions();
            if (result.Failed())
            {
                Logger.LogDebug("[-]");
                return result;
            }

            // Reverses the mapping kept by OnAppActionChanged: a non-empty device id is turned
            // back into its Bluetooth MAC, and an empty id sends a null MAC to the core.
            string btMac = string.IsNullOrEmpty(deviceId) ? null : globalContext.DeviceHelper.GetBluetoothMac(deviceId);

            result = globalContext.Core.InvokeAction(btMac, actionInfo);

            Logger.LogDebug("[-]");
            return result;
        }
    }
}
