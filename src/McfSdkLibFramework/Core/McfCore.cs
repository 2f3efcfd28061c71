/*
 * Wraps the core service behind the SDK-facing IMcfCore interface and forwards each call to the
 * service provider's MCF service. Calls to the core are tagged with the app id number from the
 * shared GlobalContext, which SetAppId writes. Most of these calls run inside
 * CoreApiHelper.CallCoreApi, which turns the outcome into an ErrorCode. The constructor creates
 * the discovery, simple-message and session components and registers them, together with this
 * object, as callback listeners on the client handler. That handler then reaches back through the
 * internal On* methods, which raise the public events.
 */
using McfSdkLib.Context;
using McfSdkLib.Core;
using McfSdkLib.Core.Events;
using McfSdkLib.Logging;
using McfSdkLib.Models;
using McfSdkLib.Models.Enums;
using McfSdkLib.Models.WifiDirect;
using McfSdkLib.Support;
using McfSdkLibFramework.Core.Extensions;
using System;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;



namespace McfSdkLibFramework.Core
{
    internal class McfCore : IMcfCore
    {
        /// <summary>
        /// Assigned once in the constructor; every operation delegates to it, and some members
        /// check it for null to return a default instead.
        /// </summary>
        private IMcfServiceProvider _serviceProvider;
        private Discovery discovery;
        private SimpleMessage simpleMessage;
        private Session session;

        /// <summary>
        /// Returns false when there is no provider, so callers can poll it before setup.
        /// </summary>
        public bool IsInitialized => _serviceProvider?.IsCoreInitialized ?? false;
        public string McfCoreProcessName => _serviceProvider?.McfCoreProcessName ?? string.Empty;
        

        /// <summary>
        /// Returns TimeSpan.Zero when there is no provider.
        /// </summary>
        public TimeSpan KeepAliveTimeout => _serviceProvider?.KeepAliveTimeout ?? TimeSpan.Zero;
        public ICoreDiscovery Discovery => discovery;
        public ICoreSimpleMessage SimpleMessage => simpleMessage;
        public ICoreSession Session => session;

        /// <summary>
        /// These events are raised only through the internal On* methods below, which the callback
        /// handler registered in the constructor invokes.
        /// </summary>
        public event CoreEvents.ErrorOccurredEventHandler ErrorOccurred;
        public event CoreEvents.InitCompletedEventHandler InitCompleted;
        public event CoreEvents.SetResourceInfoStatusEventHandler SetResourceInfoStatus;
        public event CoreEvents.WifiInfoUpdatedEventHandler WifiInfoUpdated;
        public event CoreEvents.AppActionChangedEventHandler AppActionChanged;

        /// <summary>
        /// This is the process-wide singleton, so the AppId written here is seen by every other
        /// reader of GlobalContext.
        /// </summary>
        private GlobalContext Context = GlobalContext.Instance;

        public McfCore(IMcfServiceProvider serviceProvider)
        {
            _serviceProvider = serviceProvider;
            discovery = new Discovery();
            simpleMessage = new SimpleMessage();
            session = new Session();
            // The three components are created first so that the handler gets the same instances
            // that SetAppId later configures.
            _serviceProvider.McfCoreClientHandler.SetCallbackListeners(this, discovery, simpleMessage, session);
        }

        /// <summary>
        /// Stores the app id in the shared context, then hands the provider to each component.
        /// </summary>
        public void SetAppId(AppId appId)
        {
            Context.AppId = appId;
            discovery.SetInfo(_serviceProvider);
            simpleMessage.SetInfo(_serviceProvider);
            session.SetInfo(_serviceProvider);
        }

        public void RegisterResponseConnectionCallback()
        {
            // Reads the app id number from the context, so it sends whatever SetAppId last stored.
            _serviceProvider.GetMcfService().RegisterResponseConnectionCallback(Context.AppIdNumber);
        }

        public bool IsRunning()
        {
            return _serviceProvider.IsCoreRunning();
        }

        public async Task<bool> IsServiceInstalledAsync()
        {
            return await _serviceProvider.IsServiceInstalledAsync();
        }

        public bool IsServiceRunning()
        {
            return _serviceProvider.IsServiceRunning();
        }

        public Task StartAsync()
        {
            return _serviceProvider.StartMcfCoreAsync();
        }

        public Task<ErrorCode> InitializeAsync(string mcfSdkVersion, ApplicationInfo applicationInfo)
        {
            Logger.LogDebug($"Initializing {applicationInfo}");
            // The SDK application info is converted to the core form, with the SDK version
            // included.
            return _serviceProvider.InitializeAsync(applicationInfo.ToCore(mcfSdkVersion));
        }

        public void AbortCore()
        {
            _serviceProvider.AbortCore();
        }

        public void Deinitialize()
        {
            _serviceProvider.Deinitialize();
        }

        public bool CanCheckCoreProcess()
        {
            return _serviceProvider?.CanCheckCoreProcess() ?? false;
        }

        public void StartNetworkInfoListener()
        {
            _serviceProvider.StartNetworkInfoListener();
        }

        public MCFInfo GetMCFInfo()
        {
            return _serviceProvider.GetMcfService().GetMCFInfo().ToSdk();
        }

        public string GetMyBluetoothMacAddress()
        {
            return _serviceProvider.GetMcfService().GetMyBluetoothMacAddress();
        }


        public Task KeepAliveAsync()
        {
            // KeepAlive on the service is synchronous, so Task.Run moves it to a thread-pool
            // thread and the caller can await it.
            return Task.Run(() => _serviceProvider.GetMcfService().KeepAlive(Context.AppIdNumber));
        }

        public ErrorCode SetWifiDirectStatus(WifiDirectConnectionInfo connectionInfo)
        {
            Logger.LogWarn("Call Core SetWifiDirectStatus");
            // The returned ErrorCode is whatever CallCoreApi produces for the wrapped call; the
            // call itself returns no value.
            return CoreApiHelper.CallCoreApi(() =>
            {
                _serviceProvider.GetMcfService().SetWiFiDirectStatus(Context.AppIdNumber, connectionInfo.ToCore());
            });
        }

        public WifiDirectConnectionInfo GetWifiDirectStatus(AppId appId)
        {
            Logger.LogWarn("Call Core GetWifiDirectStatus");
            // The variable starts as an empty instance so it is assigned even when the call fails.
            // It is replaced only if the service call completes.
            var connectionInfo = new MCFCoreService.WFDConnectionInfo();
            var result = CoreApiHelper.CallCoreApi(() =>
            {
                connectionInfo = _serviceProvider.GetMcfService().GetWiFiDirectStatus((int)appId);
            });
            // On failure, an SDK object carrying the error is returned instead of converting the
            // empty core instance.
            if (result.Failed())
            {
                return WifiDirectConnectionInfo.WithError(result);
            }
            return connectionInfo.ToSdk();
        }

        public CoreUpdateType EvaluateCoreInstalled()
        {
            // With no provider, the method reports Downgrade rather than asking the provider.
            if (_serviceProvider == null)
            {
                return CoreUpdateType.Downgrade;
            }
            return _serviceProvider.EvaluateCoreInstalled();
        }

        public ErrorCode SetResourceInfo(int resourceId, string resourceValue)
        {
            Logger.LogWarn($"Call Core SetResourceInfo for Id = {resourceId}");
            // The value appears only in the debug log; the warning line carries just the id.
            Logger.LogDebug($"Id = {resourceId}; Value = {resourceValue}");
            var resourceInfo = new MCFCoreService.ResourceInfo
            {
                Id = resourceId,
                ResourceValue = resourceValue
            };
            return CoreApiHelper.CallCoreApi(() =>
            {
                _serviceProvider.GetMcfService().SetResourceInfo(Context.AppIdNumber, resourceInfo);
            });
        }

        public (ErrorCode, string) GetResourceInfo(string btMac, int resourceId)
        {
            Logger.LogWarn($"Call Core GetResourceInfo for Id = {resourceId}");
            var resourceInfo = new MCFCoreService.ResourceInfo();
            var result = CoreApiHelper.CallCoreApi(() =>
            {
                resourceInfo = _serviceProvider.GetMcfService().GetResourceInfo(Context.AppIdNumber, btMac, resourceId);
            });
            // A failed call returns an empty string with the call's error code.
            if (result.Failed())
            {
                return (result, string.Empty);
            }
            // The call itself succeeded, so the result now comes from the core's own errorStatus.
            // The value is returned even if that status is an error.
            result = resourceInfo.errorStatus.ToErrorCode();
            var value = resourceInfo.ResourceValue;
            Logger.LogDebug($"Id = {resourceId}; Result = {result}; Value = {value}");
            return (result, value);
        }

        internal void OnErrorOccurred(CoreResult result)
        {
            ErrorOccurred?.Invoke(result);
        }

        internal void OnSetResourceInfoStatus(CoreResult result)
        {
            SetResourceInfoStatus?.Invoke(result);
        }

        internal void OnWifiInfoUpdated(ContinuityWifiInfo[] continuityWifiInfoList)
        {
            // The core delivers an array, and subscribers receive it as a List.
            WifiInfoUpdated?.Invoke(continuityWifiInfoList.ToList());
        }

        /// <summary>
        /// The provider must be a McfServiceProvider, because the as-cast gives null for any other
        /// IMcfServiceProvider.
        /// </summary>
        public void TryRecoveryFaultedState()
        {
            (_serviceProvider as McfServiceProvider).TryRecoveryFaultedState();
        }

        internal void OnInitCompleted(CoreResult status, CoreResult bgPermissionStatus)
        {
            // Both results are logged in long form before subscribers are notified.
            Logger.LogWarn($"Core result = {status.ToLongString()}; Background permission = {bgPermissionStatus.ToLongString()}");
            InitCompleted?.Invoke(status, bgPermissionStatus);
        }

        public bool IsCoreException(Exception e)
        {
            // FaultException and CommunicationObjectFaultedException both derive from
            // CommunicationException. So in effect any CommunicationException or TimeoutException
            // counts as a core exception.
            return e is FaultException || e is CommunicationException || e is CommunicationObjectFaultedException || e is TimeoutException;
        }

        public ErrorCode RegisterAppActionListener(int state)
        {
            Logger.LogWarn($"Call Core RegisterAppActionListener State = {state}");
            return CoreApiHelper.CallCoreApi(() =>
            {
                _serviceProvider.GetMcfService().RegisterAppActionListener(Context.AppIdNumber, state);
            });
        }

        public ErrorCode InvokeAction(string btMac, ActionInfo actionInfo)
        {
            // The MAC address is masked before logging. The unmasked value is still what is sent
            // to the core.
            Logger.LogWarn($"Call Core InvokeAction BtMac = {StringMasker.MaskMacAddress(btMac)} TargetAppId = {actionInfo.TargetAppId}");
            // The SDK ActionInfo is copied field by field into the core contract type.
            var coreActionInfo = new MCFCoreService.ActionInfo();
            coreActionInfo.ActionData = actionInfo.ActionData;
            // The enum target app id is sent to the core as its integer value.
            coreActionInfo.TargetAppId = (int)actionInfo.TargetAppId;
            return CoreApiHelper.CallCoreApi(() =>
            {
                _serviceProvider.GetMcfService().InvokeAction(Context.AppIdNumber, btMac, coreActionInfo);
            });
        }

        internal void OnActionChanged(string btMac, ActionInfo actionInfo)
        {
            // The MAC address is masked only in the log; subscribers receive the unmasked btMac.
            Logger.LogWarn($"Core OnActionChanged From btMac = {StringMasker.MaskMacAddress(btMac)} AppId = {actionInfo.TargetAppId}");
            AppActionChanged?.Invoke(btMac, actionInfo);
        }
    }
}
