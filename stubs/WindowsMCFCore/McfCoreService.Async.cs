// Part of the stand-in core (see Program.cs): the Task-based forms of the contract's operations, run as their plain forms.
using System.Threading.Tasks;
using McfSdkLibFramework.MCFCoreService;

namespace WindowsMCFCore
{
    internal partial class McfCoreService
    {
        public Task<string> GetVersionAsync() => Task.Run(() => GetVersion());

        public Task<MCFInfo> GetMCFInfoAsync() => Task.Run(() => GetMCFInfo());

        public Task<string> GetMyBluetoothMacAddressAsync() => Task.Run(() => GetMyBluetoothMacAddress());

        public Task<bool> IsMiraCastOnAsync(int appId) => Task.Run(() => IsMiraCastOn(appId));

        public Task InitAsync(int appId, string sdkVersion, string appVersion) => Task.Run(() => Init(appId, sdkVersion, appVersion));

        public Task InitServiceAsync(int appId, AppInfo appInfo) => Task.Run(() => InitService(appId, appInfo));

        public Task DeInitServiceAsync(int appId) => Task.Run(() => DeInitService(appId));

        public Task<bool> OpenSessionAsync(int appId) => Task.Run(() => OpenSession(appId));

        public Task CloseSessionAsync(int appId) => Task.Run(() => CloseSession(appId));

        public Task<bool> TryRecoverySessionAsync(int appId) => Task.Run(() => TryRecoverySession(appId));

        public Task DisconnectAsync(int appId, string btMac, DisconnectReason disconnectReason) => Task.Run(() => Disconnect(appId, btMac, disconnectReason));

        public Task RequestConnectAsync(int appId, string btMac, int port, ContinuityNetworkPolicy continuityNetworkPolicy) => Task.Run(() => RequestConnect(appId, btMac, port, continuityNetworkPolicy));

        public Task RequestConnectWithDisconnectAsync(int appId, string btMac, int port, ContinuityNetworkPolicy continuityNetworkPolicy) => Task.Run(() => RequestConnectWithDisconnect(appId, btMac, port, continuityNetworkPolicy));

        public Task<int> RegisterResponseConnectionCallbackAsync(int appId) => Task.Run(() => RegisterResponseConnectionCallback(appId));

        public Task ResponseConnectAsync(int appId, string requesterBtMac, int port, int status, NetworkType networkType, WifiNetworkInterface requiredWifiInterface) => Task.Run(() => ResponseConnect(appId, requesterBtMac, port, status, networkType, requiredWifiInterface));

        public Task ResponseConnectionAsync(int appId, ResponseConnectionInfo responseConnectionInfo) => Task.Run(() => ResponseConnection(appId, responseConnectionInfo));

        public Task KeepAliveAsync(int appId) => Task.Run(() => KeepAlive(appId));

        public Task KeepAliveForTimeAsync(int appId, long duration) => Task.Run(() => KeepAliveForTime(appId, duration));

        public Task CheckApStatusAsync(int appId, string btMac) => Task.Run(() => CheckApStatus(appId, btMac));

        public Task<bool> CheckVersionAsync(int appId, string btMac) => Task.Run(() => CheckVersion(appId, btMac));

        public Task StartNetworkInfoListenerAsync(int appId) => Task.Run(() => StartNetworkInfoListener(appId));

        public Task StartDiscoveryAsync(int appId) => Task.Run(() => StartDiscovery(appId));

        public Task StopDiscoveryAsync(int appId) => Task.Run(() => StopDiscovery(appId));

        public Task StartExtendedDiscoveryAsync(int appId) => Task.Run(() => StartExtendedDiscovery(appId));

        public Task StopExtendedDiscoveryAsync(int appId) => Task.Run(() => StopExtendedDiscovery(appId));

        public Task StartFastDiscoveryAsync(int appId, int sampleInterval, int[] deviceTypes) => Task.Run(() => StartFastDiscovery(appId, sampleInterval, deviceTypes));

        public Task<Device[]> GetMyNearbyDevicesAsync(int appId) => Task.Run(() => GetMyNearbyDevices(appId));

        public Task StartAdvertisementAsync(int appId, byte[] contextData) => Task.Run(() => StartAdvertisement(appId, contextData));

        public Task UpdateAdvertisementAsync(int appId, byte[] contextData) => Task.Run(() => UpdateAdvertisement(appId, contextData));

        public Task StopAdvertisementAsync(int appId) => Task.Run(() => StopAdvertisement(appId));

        public Task<byte> GetFrameVersionAsync(int appId, string btMac) => Task.Run(() => GetFrameVersion(appId, btMac));

        public Task SendMessageAsync(int appId, string btMac, byte[] message, byte messageId) => Task.Run(() => SendMessage(appId, btMac, message, messageId));

        public Task StartMessageListenerAsync(int appId) => Task.Run(() => StartMessageListener(appId));

        public Task StopMessageListenerAsync(int appId) => Task.Run(() => StopMessageListener(appId));

        public Task SetWiFiDirectStatusAsync(int appId, WFDConnectionInfo wfdConnectionInfo) => Task.Run(() => SetWiFiDirectStatus(appId, wfdConnectionInfo));

        public Task<WFDConnectionInfo> GetWiFiDirectStatusAsync(int appId) => Task.Run(() => GetWiFiDirectStatus(appId));

        public Task<ResourceInfo> GetResourceInfoAsync(int appId, string btMac, int resourceId) => Task.Run(() => GetResourceInfo(appId, btMac, resourceId));

        public Task SetResourceInfoAsync(int appId, ResourceInfo resourceInfo) => Task.Run(() => SetResourceInfo(appId, resourceInfo));

        public Task AcquirePreConnectionAsync(int appId, string btMac) => Task.Run(() => AcquirePreConnection(appId, btMac));

        public Task ReleasePreConnectionAsync(int appId, string btMac) => Task.Run(() => ReleasePreConnection(appId, btMac));

        public Task RegisterAppActionListenerAsync(int appId, int state) => Task.Run(() => RegisterAppActionListener(appId, state));

        public Task InvokeActionAsync(int appId, string btMac, ActionInfo actionInfo) => Task.Run(() => InvokeAction(appId, btMac, actionInfo));
    }
}
