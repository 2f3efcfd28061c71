// Part of the stand-in core (see Program.cs): IMCFService, answered from the settings, the data file and what the
// apps told it, with the apps called back through IMCFServiceCallback.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;
using McfSdkLibFramework.MCFCoreService;

namespace WindowsMCFCore
{
    internal class AppClient
    {
        public int AppId { get; set; }
        public IMCFServiceCallback Callback { get; set; }
        public bool ResponseRegistered { get; set; }
        public bool MessageListening { get; set; }
        public bool ActionListening { get; set; }
        public int[] DeviceTypes { get; set; }
    }

    internal class PendingRequest
    {
        public AppClient Requester { get; set; }
        public int Port { get; set; }
    }

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single, IncludeExceptionDetailInFaults = true)]
    internal partial class McfCoreService : IMCFService
    {
        private const int Success = (int)ErrorCode.Success;
        private const int MaxMessageSize = 1024;
        private readonly string bluetoothMac;
        private readonly string version;
        private readonly CoreData data;
        private readonly ConcurrentDictionary<string, AppClient> clients = new ConcurrentDictionary<string, AppClient>();
        private readonly ConcurrentDictionary<int, WFDConnectionInfo> wifiDirectStatus = new ConcurrentDictionary<int, WFDConnectionInfo>();
        private readonly ConcurrentDictionary<string, string> resources = new ConcurrentDictionary<string, string>();
        private readonly ConcurrentDictionary<int, PendingRequest> pendingRequests = new ConcurrentDictionary<int, PendingRequest>();
        private readonly List<AppClient[]> connections = new List<AppClient[]>();

        public McfCoreService(string bluetoothMac, string version, CoreData data)
        {
            this.bluetoothMac = bluetoothMac;
            this.version = version;
            this.data = data;
        }

        public string GetVersion() => version;

        public MCFInfo GetMCFInfo() => new MCFInfo { Status = MCFStatus.RUNNING, Version = version };

        public string GetMyBluetoothMacAddress() => bluetoothMac;

        public bool IsMiraCastOn(int appId) => throw new NotSupportedException();

        public void Init(int appId, string sdkVersion, string appVersion) => InitService(appId, new AppInfo { SdkVersion = sdkVersion, AppVersion = appVersion });

        public void InitService(int appId, AppInfo appInfo)
        {
            var client = Register(appId);
            Console.WriteLine($"App {appId} initialized: {appInfo.AppName} {appInfo.AppVersion} (SDK {appInfo.SdkVersion})");
            Notify(client, callback => callback.OnInitComplete(appId, Status(Success), Success));
        }

        public void DeInitService(int appId) => clients.TryRemove(OperationContext.Current.SessionId, out _);

        public bool OpenSession(int appId) => Register(appId) != null;

        public void CloseSession(int appId) => Client().ResponseRegistered = false;

        public bool TryRecoverySession(int appId) => Register(appId) != null;

        public void KeepAlive(int appId) => Client();

        public void KeepAliveForTime(int appId, long duration) => Client();

        public void StartNetworkInfoListener(int appId) => Notify(Client(), callback => callback.OnWifiInfoUpdated(data.WifiInfos));

        public int RegisterResponseConnectionCallback(int appId)
        {
            Client().ResponseRegistered = true;
            return Success;
        }

        public void StartDiscovery(int appId) => StartDiscovery(null);

        public void StartExtendedDiscovery(int appId) => StartDiscovery(null);

        public void StartFastDiscovery(int appId, int sampleInterval, int[] deviceTypes) => StartDiscovery(deviceTypes);

        public void StopDiscovery(int appId) => NotifyDiscovery(Client());

        public void StopExtendedDiscovery(int appId) => NotifyDiscovery(Client());

        public Device[] GetMyNearbyDevices(int appId)
        {
            var deviceTypes = Client().DeviceTypes;
            return data.Devices.Select(device => device.Device)
                .Where(device => deviceTypes == null || deviceTypes.Contains(device.deviceType)).ToArray();
        }

        public void StartAdvertisement(int appId, byte[] contextData) => NotifyAdvertisement();

        public void UpdateAdvertisement(int appId, byte[] contextData) => throw new NotSupportedException();

        public void StopAdvertisement(int appId) => NotifyAdvertisement();

        public void CheckApStatus(int appId, string btMac)
        {
            var device = data.Find(btMac);
            Notify(Client(), callback => callback.OnApStatus(appId, btMac, device == null ? (int)ErrorCode.RemoteBluetoothDeviceNotFound : Success, device?.ApStatus ?? 0));
        }

        public bool CheckVersion(int appId, string btMac)
        {
            var device = data.Find(btMac);
            if (device != null)
            {
                Notify(Client(), callback => callback.OnCheckVersionResult(appId, btMac, device.AppVersion, device.CoreVersion));
            }
            return device != null;
        }

        public byte GetFrameVersion(int appId, string btMac) =>
            data.Find(btMac)?.Device.mFrameVersion ?? throw new FaultException($"Device {btMac} not found");

        public void SetWiFiDirectStatus(int appId, WFDConnectionInfo wfdConnectionInfo) => wifiDirectStatus[appId] = wfdConnectionInfo;

        public WFDConnectionInfo GetWiFiDirectStatus(int appId) =>
            wifiDirectStatus.TryGetValue(appId, out var info) ? info : new WFDConnectionInfo { DeviceInfos = new WFDDeviceInfo[0] };

        public void SetResourceInfo(int appId, ResourceInfo resourceInfo)
        {
            resources[ResourceKey(bluetoothMac, resourceInfo.Id)] = resourceInfo.ResourceValue;
            Notify(Client(), callback => callback.SetResourceInfoStatus(appId, Status(Success)));
        }

        public ResourceInfo GetResourceInfo(int appId, string btMac, int resourceId) =>
            resources.TryGetValue(ResourceKey(btMac, resourceId), out var value)
                ? new ResourceInfo { Id = resourceId, ResourceValue = value, errorStatus = Status(Success) }
                : new ResourceInfo { Id = resourceId, errorStatus = Status((int)ErrorCode.ResourceNotFound) };

        public void RegisterAppActionListener(int appId, int state) => Client().ActionListening = state != 0;

        public void InvokeAction(int appId, string btMac, ActionInfo actionInfo)
        {
            if (btMac != null && !IsMine(btMac))
            {
                return;
            }
            foreach (var listener in clients.Values.Where(c => c.ActionListening && c.AppId == actionInfo.TargetAppId))
            {
                Notify(listener, callback => callback.OnActionChanged(listener.AppId, bluetoothMac, actionInfo));
            }
        }

        public void StartMessageListener(int appId) => Client().MessageListening = true;

        public void StopMessageListener(int appId) => Client().MessageListening = false;

        public void SendMessage(int appId, string btMac, byte[] message, byte messageId)
        {
            var status = message.Length > MaxMessageSize ? ErrorCode.SimpleMessageSizeLimitExceededError
                : IsMine(btMac) || data.Find(btMac) != null ? ErrorCode.Success : ErrorCode.RemoteBluetoothDeviceNotFound;
            Notify(Client(), callback => callback.OnMessageSent(appId, messageId, Status((int)status)));
            if (status == ErrorCode.Success && IsMine(btMac))
            {
                foreach (var listener in clients.Values.Where(c => c.MessageListening && c.AppId == appId))
                {
                    Notify(listener, callback => callback.OnMessageReceived(appId, bluetoothMac, messageId, message));
                }
            }
        }

        public void RequestConnect(int appId, string btMac, int port, ContinuityNetworkPolicy continuityNetworkPolicy)
        {
            var requester = Client();
            var device = data.Find(btMac);
            if (IsMine(btMac))
            {
                pendingRequests[appId] = new PendingRequest { Requester = requester, Port = port };
                var me = new Device { mBtMac = bluetoothMac, mDisplayName = Environment.MachineName, deviceType = (int)DeviceType.Device_Type_PC };
                foreach (var responder in clients.Values.Where(c => c.ResponseRegistered && c.AppId == appId))
                {
                    Notify(responder, callback => callback.OnConnectionRequestReceived(appId, me, continuityNetworkPolicy));
                }
                return;
            }

            var connectionInfo = device == null
                ? new ConnectionInfo { DeviceBtMac = btMac, Status = Status((int)ErrorCode.ResponseRejectDeviceNotFound) }
                : Connection(btMac, device.IP, port, Success, NewSessionKey());
            Notify(requester, callback => callback.OnRequestConnectionCompleted(appId, connectionInfo));
        }

        public void RequestConnectWithDisconnect(int appId, string btMac, int port, ContinuityNetworkPolicy continuityNetworkPolicy) =>
            throw new NotSupportedException();

        public void ResponseConnect(int appId, string requesterBtMac, int port, int status, NetworkType networkType, WifiNetworkInterface requiredWifiInterface) =>
            throw new NotSupportedException();

        public void ResponseConnection(int appId, ResponseConnectionInfo responseConnectionInfo)
        {
            var responder = Client();
            if (!IsMine(responseConnectionInfo.DeviceBtMac) || !pendingRequests.TryRemove(appId, out var request))
            {
                return;
            }
            var sessionKey = NewSessionKey();
            var info = Connection(bluetoothMac, "127.0.0.1", responseConnectionInfo.Port, responseConnectionInfo.Status, sessionKey);
            if (responseConnectionInfo.Status == Success)
            {
                lock (connections)
                {
                    connections.Add(new[] { request.Requester, responder });
                }
            }
            Notify(responder, callback => callback.OnResponseConnectionCompleted(appId, info));
            Notify(request.Requester, callback => callback.OnRequestConnectionCompleted(appId, info));
        }

        public void Disconnect(int appId, string btMac, DisconnectReason disconnectReason)
        {
            var client = Client();
            lock (connections)
            {
                foreach (var connection in connections.Where(c => c.Contains(client)).ToList())
                {
                    connections.Remove(connection);
                    var peer = connection[0] == client ? connection[1] : connection[0];
                    Notify(peer, callback => callback.OnDeviceDisconnected(peer.AppId, bluetoothMac, (int)disconnectReason));
                }
            }
        }

        public void AcquirePreConnection(int appId, string btMac) => NotifyPreConnection(appId, btMac, 1);

        public void ReleasePreConnection(int appId, string btMac) => NotifyPreConnection(appId, btMac, 0);

        private void StartDiscovery(int[] deviceTypes)
        {
            var client = Client();
            client.DeviceTypes = deviceTypes;
            NotifyDiscovery(client);
        }

        private void NotifyDiscovery(AppClient client) => Notify(client, callback =>
        {
            callback.OnDiscoveryStatusChanged(client.AppId, Status(Success), Success);
            callback.OnDeviceChanged(client.AppId);
        });

        private void NotifyAdvertisement()
        {
            var client = Client();
            Notify(client, callback => callback.OnAdvertisementStatusChanged(client.AppId, Status(Success)));
        }

        private void NotifyPreConnection(int appId, string btMac, int status)
        {
            var info = new PreConnectionInfo { deviceBtMac = btMac, networkType = (int)NetworkType.NETWORK_TYPE_BT, status = status };
            Notify(Client(), callback => callback.OnPreConnectionStatusChanged(appId, info));
        }

        private AppClient Register(int appId)
        {
            var context = OperationContext.Current;
            var client = clients.GetOrAdd(context.SessionId, _ => new AppClient());
            client.AppId = appId;
            client.Callback = context.GetCallbackChannel<IMCFServiceCallback>();
            var sessionId = context.SessionId;
            context.Channel.Closed += (sender, e) => clients.TryRemove(sessionId, out _);
            context.Channel.Faulted += (sender, e) => clients.TryRemove(sessionId, out _);
            return client;
        }

        private AppClient Client() =>
            clients.TryGetValue(OperationContext.Current.SessionId, out var client) ? client : throw new FaultException("App not initialized");

        private static void Notify(AppClient client, Action<IMCFServiceCallback> call) => Task.Run(() =>
        {
            try
            {
                call(client.Callback);
            }
            catch (Exception e)
            {
                Console.WriteLine($"Callback to app {client.AppId} failed: {e.Message}");
            }
        });

        private bool IsMine(string btMac) => string.Equals(btMac, bluetoothMac, StringComparison.OrdinalIgnoreCase);

        private static string ResourceKey(string btMac, int resourceId) => $"{btMac?.ToUpperInvariant()}/{resourceId}";

        private static ErrorStatus Status(int errorCode) =>
            new ErrorStatus { errorCode = errorCode, errorMessage = ((ErrorCode)errorCode).ToString() };

        private static byte[] NewSessionKey() => Guid.NewGuid().ToByteArray();

        private static ConnectionInfo Connection(string btMac, string ip, int port, int status, byte[] sessionKey) => new ConnectionInfo
        {
            DeviceBtMac = btMac,
            IP = ip,
            LocalIP = "127.0.0.1",
            Port = port,
            SessionKey = sessionKey,
            Status = Status(status),
            NetworkRole = (int)NetworkRole.NETWORK_ROLE_STA,
            SelectedWifiInterface = (int)WifiNetworkInterface.WIFI_INTERFACE_AP
        };
    }
}
