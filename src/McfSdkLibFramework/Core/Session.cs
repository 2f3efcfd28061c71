/*
 * Forwards session and connection calls to a core service proxy, tagging each one with
 * `Context.AppIdNumber`, and returns the error code from `CoreApiHelper.CallCoreApi`. SDK types
 * such as error codes, network policies and response info are converted with `ToCore` before
 * crossing to the proxy. The internal `On*` methods are the inbound path and turn core
 * notifications into public events. Unlike the discovery wrapper, no state is kept here apart from
 * the provider, which `SetInfo` must store before any call can reach the proxy.
 */
using McfSdkLib.Context;
using McfSdkLib.Core;
using McfSdkLib.Core.Events;
using McfSdkLib.Logging;
using McfSdkLib.Models;
using McfSdkLib.Models.Connection;
using McfSdkLib.Models.Enums;
using McfSdkLib.Models.Policy;
using McfSdkLib.Session.Connections;
using McfSdkLib.Support;
using McfSdkLibFramework.Core.Extensions;
using MCFCoreService = McfSdkLibFramework.MCFCoreService;

namespace McfSdkLibFramework.Core
{
    internal class Session : ICoreSession
    {
        private GlobalContext Context = GlobalContext.Instance;
        private IMcfServiceProvider serviceProvider;

        /// <summary>
        /// Looked up through the provider on every access. It is null until `SetInfo` runs.
        /// </summary>
        private McfSdkLibFramework.MCFCoreService.IMCFService core => serviceProvider?.GetMcfService();

        public event CoreSessionEvents.PreRequestConnectionReceivedEventHandler PreConnectionStatusChanged;

        public event CoreSessionEvents.RequestConnectionReceivedEventHandler RequestConnectionCompletedReceived;

        public event CoreSessionEvents.ConnectionRequestReceivedEventHandler ConnectionRequestReceived;

        public event CoreSessionEvents.ResponseConnectionReceivedEventHandler ResponseConnectionCompletedReceived;

        public event CoreSessionEvents.SessionErrorOccurredEventHandler SessionErrorOccurred;

        public event CoreSessionEvents.DeviceDisconnectedEventHandler DeviceDisconnected;

        public ErrorCode CloseSession()
        {
            return CoreApiHelper.CallCoreApi(() =>
            {
                core.CloseSession(Context.AppIdNumber);
            });
        }

        /// <summary>
        /// The same `ToCore` conversion of the reason is used for the log text and for the core
        /// call, so the log shows the value that was actually sent.
        /// </summary>
        public ErrorCode Disconnect(string btMac, ErrorCode error)
        {
            Logger.LogInfo($"Core Disconnect called with {error.ToCore()} reason");

            return CoreApiHelper.CallCoreApi(() =>
            {
                core.Disconnect(Context.AppIdNumber, btMac, error.ToCore());
            });
        }

        public bool OpenSession()
        {
            // The helper's error code is discarded here. The method returns only what the lambda
            // assigns, so it returns false whenever that assignment does not happen.
            var isSuccess = false;

            CoreApiHelper.CallCoreApi(() =>
            {
                isSuccess = core.OpenSession(Context.AppIdNumber);
            });

            return isSuccess;
        }

        public ErrorCode AcquirePreConnection(string btMac)
        {
            return CoreApiHelper.CallCoreApi(() =>
            {
                core.AcquirePreConnection(Context.AppIdNumber, btMac);
            });
        }

        public ErrorCode ReleasePreConnection(string btMac)
        {
            return CoreApiHelper.CallCoreApi(() =>
            {
                core.ReleasePreConnection(Context.AppIdNumber, btMac);
            });
        }

        /// <summary>
        /// The network policy is converted to the core's form at call time. The port and MAC
        /// address pass through unchanged.
        /// </summary>
        public ErrorCode RequestConnect(string btMac, int port, ContinuityNetworkPolicy continuityNetworkPolicy)
        {
            return CoreApiHelper.CallCoreApi(() =>
            {
                core.RequestConnect(Context.AppIdNumber, btMac, port, continuityNetworkPolicy.ToCore());
            });
        }

        public ErrorCode ResponseConnection(
            ResponseConnectionInfo responseInfo)
        {
            // Only the MAC address is masked. Port, status, network type and Wi-Fi interface are
            // logged as they are.
            Logger.LogInfo(
                $"Core ResponseConnection to {StringMasker.MaskMacAddress(responseInfo.DeviceBtMac)}, Port: {responseInfo.Port}, Status: {responseInfo.Status}, NetworkType: {responseInfo.NetworkType}, NetworkInterface: {responseInfo.RequiredWifiInterface}");

            return CoreApiHelper.CallCoreApi(() =>
            {
                core.ResponseConnection(Context.AppIdNumber, responseInfo.ToCore());
            });
        }

        internal void SetInfo(IMcfServiceProvider serviceProvider)
        {
            this.serviceProvider = serviceProvider;
        }

        /// <summary>
        /// The app id is passed on exactly as the core supplied it. It is not compared with
        /// `Context.AppIdNumber`.
        /// </summary>
        internal void OnPreConnectionStatusChanged(int appId, string deviceBtMac, NetworkType networkType, PreConnectionStatus status)
        {
            PreConnectionStatusChanged?.Invoke(appId, deviceBtMac, networkType, status);
        }

        /// <summary>
        /// Subscribers run before the log line. The null-conditional on `IpEndPoint` means a
        /// response without an endpoint logs a null address and port instead of throwing.
        /// </summary>
        internal void OnRequestConnectionCompleted(string deviceId, byte[] sessionKey, ConnectionInfoResponse connectionInfoResponse)
        {
            RequestConnectionCompletedReceived?.Invoke(deviceId, sessionKey, connectionInfoResponse);

            Logger.LogInfo($"DeviceId: {StringMasker.MaskDeviceId(deviceId)} - Accept: {connectionInfoResponse.Accept} - IP: {StringMasker.MaskIpAddress(connectionInfoResponse.IpEndPoint?.Address.ToString())} - Port: {connectionInfoResponse.IpEndPoint?.Port}");
        }

        internal void OnConnectionRequestReceived(Device device, ContinuityNetworkPolicy continuityNetworkPolicy)
        {
            ConnectionRequestReceived?.Invoke(device, continuityNetworkPolicy);
        }

        /// <summary>
        /// Unlike the request-side callback, this one is raised without logging.
        /// </summary>
        internal void OnResponseConnectionCompletedReceived(string deviceId, byte[] sessionKey, ConnectionInfoResponse connectionInfoResponse)
        {
            ResponseConnectionCompletedReceived?.Invoke(deviceId, sessionKey, connectionInfoResponse);
        }

        /// <summary>
        /// The event is raised before the error is logged. Unlike the discovery error path, nothing
        /// here changes any running state.
        /// </summary>
        internal void OnSessionErrorOccurred(CoreResult coreResult)
        {
            SessionErrorOccurred?.Invoke(coreResult);
            Logger.LogError(coreResult.ToLongString());
        }

        internal void OnDeviceDisconnected(string deviceId, ErrorCode reason)
        {
            DeviceDisconnected?.Invoke(deviceId, reason);
        }
    }
}
