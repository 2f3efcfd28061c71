/*
 * Lets the application open and close a session with the Core, and request, answer, pre-acquire,
 * release and end connections to devices named by device id. Each connection operation looks up
 * the device's Bluetooth MAC through Context.DeviceHelper and passes a Core.Session call to the
 * inherited Call helper, returning its ErrorCode. RegisterConnectivityEvents subscribes private
 * handlers to Core.Session's events, and those handlers re-raise them as this manager's events.
 * The manager's events are only raised by those handlers, so nothing fires until
 * RegisterConnectivityEvents has run. The isSessionOpen flag is set by OpenSession and cleared by
 * CloseSession, and CloseSession refuses to run unless an open has succeeded.
 */
using McfSdkLib.Common;
using McfSdkLib.Core.Events;
using McfSdkLib.Logging;
using McfSdkLib.Models;
using McfSdkLib.Models.Connection;
using McfSdkLib.Models.Enums;
using McfSdkLib.Models.Policy;
using McfSdkLib.Session.Connections;
using McfSdkLib.Support;

namespace McfSdkLib.Session
{
    /// <summary>
    /// Operations take device ids, not MACs. OpenSession and CloseSession return an ErrorCode cast
    /// to int, while the others return the ErrorCode itself.
    /// </summary>
    public interface ISessionManager
    {
        event CoreSessionEvents.PreRequestConnectionReceivedEventHandler PreConnectionStatusChanged;
        event CoreSessionEvents.RequestConnectionReceivedEventHandler RequestConnectionCompleted;
        event CoreSessionEvents.ConnectionRequestReceivedEventHandler ConnectionRequestReceived;
        event CoreSessionEvents.ResponseConnectionReceivedEventHandler ResponseConnectionCompleted;
        event CoreSessionEvents.SessionErrorOccurredEventHandler SessionErrorOccurred;
        event CoreSessionEvents.DeviceDisconnectedEventHandler DeviceDisconnected;

        int OpenSession();
        int CloseSession();
        ErrorCode RequestConnect(string deviceId, int port, ContinuityNetworkPolicy continuityNetworkPolicy);
        ErrorCode ResponseConnection(string deviceId, int port, int status, NetworkType networkType, WifiNetworkInterface requiredWifiInterface);
        ErrorCode AcquirePreConnection(string deviceId);
        ErrorCode ReleasePreConnection(string deviceId);
        ErrorCode Disconnect(string deviceId, ErrorCode reason);
    }

    public class SessionManager : SdkManager, ISessionManager
    {
        /// <summary>
        /// Becomes true once any OpenSession call succeeds and false again after a CloseSession
        /// that succeeds. Only CloseSession reads it.
        /// </summary>
        private bool isSessionOpen;

        public event CoreSessionEvents.PreRequestConnectionReceivedEventHandler PreConnectionStatusChanged;
        public event CoreSessionEvents.RequestConnectionReceivedEventHandler RequestConnectionCompleted;
        public event CoreSessionEvents.ConnectionRequestReceivedEventHandler ConnectionRequestReceived;
        public event CoreSessionEvents.ResponseConnectionReceivedEventHandler ResponseConnectionCompleted;
        public event CoreSessionEvents.SessionErrorOccurredEventHandler SessionErrorOccurred;
        public event CoreSessionEvents.DeviceDisconnectedEventHandler DeviceDisconnected;

        /// <summary>
        /// Hands the Core session's events on to the application, with device ids.
        /// </summary>
        public void RegisterConnectivityEvents()
        {
            var session = Core.Session;
            // Removing each handler before adding it keeps repeated calls from subscribing twice,
            // so each Core event is forwarded once.
            session.PreConnectionStatusChanged -= OnPreConnectionStatusChanged;
            session.PreConnectionStatusChanged += OnPreConnectionStatusChanged;
            session.RequestConnectionCompletedReceived -= OnRequestConnectionCompleted;
            session.RequestConnectionCompletedReceived += OnRequestConnectionCompleted;
            session.ConnectionRequestReceived -= OnConnectionRequestReceived;
            session.ConnectionRequestReceived += OnConnectionRequestReceived;
            session.ResponseConnectionCompletedReceived -= OnResponseConnectionCompleted;
            session.ResponseConnectionCompletedReceived += OnResponseConnectionCompleted;
            session.SessionErrorOccurred -= OnSessionErrorOccurred;
            session.SessionErrorOccurred += OnSessionErrorOccurred;
            session.DeviceDisconnected -= OnDeviceDisconnected;
            session.DeviceDisconnected += OnDeviceDisconnected;
        }

        public int OpenSession()
        {
            var result = Call(() => Core.Session.OpenSession() ? ErrorCode.Success : ErrorCode.FAILED_CORE);
            // The OR keeps the flag set, so a failed open that follows a successful one still
            // leaves the session counted as open.
            isSessionOpen |= result.Succeeded();
            return (int)result;
        }

        public int CloseSession()
        {
            // The Core is only asked to close after an open has succeeded here. Otherwise the
            // warning is logged and the Core is left untouched.
            if (!isSessionOpen)
            {
                Logger.LogWarn("No session is open.");
                return (int)ErrorCode.SessionNotInitialized;
            }
            var result = Call(() => Core.Session.CloseSession());
            // The AND with Failed clears the flag only when the close succeeds. After a failed
            // close the flag stays true, so CloseSession can be called again.
            isSessionOpen &= result.Failed();
            return (int)result;
        }

        public ErrorCode RequestConnect(string deviceId, int port, ContinuityNetworkPolicy continuityNetworkPolicy)
        {
            // Core.Session addresses devices by Bluetooth MAC, so the device id is translated
            // first. The MAC and the policy also go to Call as its argument list.
            var btMac = Context.DeviceHelper.GetBluetoothMac(deviceId);
            return Call(() => Core.Session.RequestConnect(btMac, port, continuityNetworkPolicy), new object[] { btMac, continuityNetworkPolicy });
        }

        public ErrorCode ResponseConnection(string deviceId, int port, int status, NetworkType networkType, WifiNetworkInterface requiredWifiInterface)
        {
            // The five values reach the Core as one ResponseConnectionInfo, but only the MAC is
            // put in Call's argument list.
            var responseInfo = new ResponseConnectionInfo
            {
                DeviceBtMac = Context.DeviceHelper.GetBluetoothMac(deviceId),
                Port = port,
                Status = status,
                NetworkType = networkType,
                RequiredWifiInterface = requiredWifiInterface
            };
            return Call(() => Core.Session.ResponseConnection(responseInfo), new object[] { responseInfo.DeviceBtMac });
        }

        public ErrorCode AcquirePreConnection(string deviceId)
        {
            // This follows the same pattern as RequestConnect: translate the id, then let Call run
            // the Core call with the MAC as its single argument.
            var btMac = Context.DeviceHelper.GetBluetoothMac(deviceId);
            return Call(() => Core.Session.AcquirePreConnection(btMac), new object[] { btMac });
        }

        public ErrorCode ReleasePreConnection(string deviceId)
        {
            var btMac = Context.DeviceHelper.GetBluetoothMac(deviceId);
            return Call(() => Core.Session.ReleasePreConnection(btMac), new object[] { btMac });
        }

        public ErrorCode Disconnect(string deviceId, ErrorCode reason)
        {
            // The reason is passed to the Core but is left out of Call's argument list.
            var btMac = Context.DeviceHelper.GetBluetoothMac(deviceId);
            return Call(() => Core.Session.Disconnect(btMac, reason), new object[] { btMac });
        }

        /// <summary>
        /// This is the only handler that converts its input: the Core reports a Bluetooth MAC,
        /// which is turned back into a device id through MacAddress.ToDeviceId. The other events
        /// already carry ids or Device objects and pass through unchanged.
        /// </summary>
        private void OnPreConnectionStatusChanged(int appId, string btMac, NetworkType networkType, PreConnectionStatus status) =>
            PreConnectionStatusChanged?.Invoke(appId, new MacAddress(btMac).ToDeviceId(), networkType, status);

        /// <summary>
        /// With no subscriber, ?.Invoke drops the event without any error.
        /// </summary>
        private void OnRequestConnectionCompleted(string deviceId, byte[] sessionKey, ConnectionInfoResponse response) =>
            RequestConnectionCompleted?.Invoke(deviceId, sessionKey, response);

        private void OnConnectionRequestReceived(Device device, ContinuityNetworkPolicy policy) =>
            ConnectionRequestReceived?.Invoke(device, policy);

        private void OnResponseConnectionCompleted(string deviceId, byte[] sessionKey, ConnectionInfoResponse response) =>
            ResponseConnectionCompleted?.Invoke(deviceId, sessionKey, response);

        private void OnSessionErrorOccurred(CoreResult result) => SessionErrorOccurred?.Invoke(result);

        private void OnDeviceDisconnected(string deviceId, ErrorCode reason) => DeviceDisconnected?.Invoke(deviceId, reason);
    }
}
