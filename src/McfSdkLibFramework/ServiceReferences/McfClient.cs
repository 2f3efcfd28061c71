namespace McfSdkLibFramework.MCFCoreService
{
    using System.ServiceModel;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class MCFServiceClient : System.ServiceModel.DuplexClientBase<IMCFService>, IMCFService
    {
        
    public MCFServiceClient(System.ServiceModel.InstanceContext callbackInstance) : 
                base(callbackInstance)
        {
        }

        public MCFServiceClient(System.ServiceModel.InstanceContext callbackInstance, string endpointConfigurationName) : 
                base(callbackInstance, endpointConfigurationName)
        {
        }

        public MCFServiceClient(System.ServiceModel.InstanceContext callbackInstance, string endpointConfigurationName, string remoteAddress) : 
                base(callbackInstance, endpointConfigurationName, remoteAddress)
        {
        }

        public MCFServiceClient(System.ServiceModel.InstanceContext callbackInstance, string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(callbackInstance, endpointConfigurationName, remoteAddress)
        {
        }

        public MCFServiceClient(System.ServiceModel.InstanceContext callbackInstance, System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(callbackInstance, binding, remoteAddress)
        {
        }

    public string GetVersion()
    {
        return base.Channel.GetVersion();
    }

    public System.Threading.Tasks.Task<string> GetVersionAsync()
    {
        return base.Channel.GetVersionAsync();
    }

    public MCFInfo GetMCFInfo()
    {
        return base.Channel.GetMCFInfo();
    }

    public System.Threading.Tasks.Task<MCFInfo> GetMCFInfoAsync()
    {
        return base.Channel.GetMCFInfoAsync();
    }

    public string GetMyBluetoothMacAddress()
    {
        return base.Channel.GetMyBluetoothMacAddress();
    }

    public System.Threading.Tasks.Task<string> GetMyBluetoothMacAddressAsync()
    {
        return base.Channel.GetMyBluetoothMacAddressAsync();
    }

    public bool IsMiraCastOn(int appId)
    {
        return base.Channel.IsMiraCastOn(appId);
    }

    public System.Threading.Tasks.Task<bool> IsMiraCastOnAsync(int appId)
    {
        return base.Channel.IsMiraCastOnAsync(appId);
    }

    public void Init(int appId, string sdkVersion, string appVersion)
    {
        base.Channel.Init(appId, sdkVersion, appVersion);
    }

    public System.Threading.Tasks.Task InitAsync(int appId, string sdkVersion, string appVersion)
    {
        return base.Channel.InitAsync(appId, sdkVersion, appVersion);
    }

    public void InitService(int appId, AppInfo appInfo)
    {
        base.Channel.InitService(appId, appInfo);
    }

    public System.Threading.Tasks.Task InitServiceAsync(int appId, AppInfo appInfo)
    {
        return base.Channel.InitServiceAsync(appId, appInfo);
    }

    public void DeInitService(int appId)
    {
        base.Channel.DeInitService(appId);
    }

    public System.Threading.Tasks.Task DeInitServiceAsync(int appId)
    {
        return base.Channel.DeInitServiceAsync(appId);
    }

    public bool OpenSession(int appId)
    {
        return base.Channel.OpenSession(appId);
    }

    public System.Threading.Tasks.Task<bool> OpenSessionAsync(int appId)
    {
        return base.Channel.OpenSessionAsync(appId);
    }

    public void CloseSession(int appId)
    {
        base.Channel.CloseSession(appId);
    }

    public System.Threading.Tasks.Task CloseSessionAsync(int appId)
    {
        return base.Channel.CloseSessionAsync(appId);
    }

    public bool TryRecoverySession(int appId)
    {
        return base.Channel.TryRecoverySession(appId);
    }

    public System.Threading.Tasks.Task<bool> TryRecoverySessionAsync(int appId)
    {
        return base.Channel.TryRecoverySessionAsync(appId);
    }

    public void Disconnect(int appId, string btMac, DisconnectReason disconnectReason)
    {
        base.Channel.Disconnect(appId, btMac, disconnectReason);
    }

    public System.Threading.Tasks.Task DisconnectAsync(int appId, string btMac, DisconnectReason disconnectReason)
    {
        return base.Channel.DisconnectAsync(appId, btMac, disconnectReason);
    }

    public void RequestConnect(int appId, string btMac, int port, ContinuityNetworkPolicy continuityNetworkPolicy)
    {
        base.Channel.RequestConnect(appId, btMac, port, continuityNetworkPolicy);
    }

    public System.Threading.Tasks.Task RequestConnectAsync(int appId, string btMac, int port, ContinuityNetworkPolicy continuityNetworkPolicy)
    {
        return base.Channel.RequestConnectAsync(appId, btMac, port, continuityNetworkPolicy);
    }

    public void RequestConnectWithDisconnect(int appId, string btMac, int port, ContinuityNetworkPolicy continuityNetworkPolicy)
    {
        base.Channel.RequestConnectWithDisconnect(appId, btMac, port, continuityNetworkPolicy);
    }

    public System.Threading.Tasks.Task RequestConnectWithDisconnectAsync(int appId, string btMac, int port, ContinuityNetworkPolicy continuityNetworkPolicy)
    {
        return base.Channel.RequestConnectWithDisconnectAsync(appId, btMac, port, continuityNetworkPolicy);
    }

    public int RegisterResponseConnectionCallback(int appId)
    {
        return base.Channel.RegisterResponseConnectionCallback(appId);
    }

    public System.Threading.Tasks.Task<int> RegisterResponseConnectionCallbackAsync(int appId)
    {
        return base.Channel.RegisterResponseConnectionCallbackAsync(appId);
    }

    public void ResponseConnect(int appId, string requesterBtMac, int port, int status, NetworkType networkType, WifiNetworkInterface requiredWifiInterface)
    {
        base.Channel.ResponseConnect(appId, requesterBtMac, port, status, networkType, requiredWifiInterface);
    }

    public System.Threading.Tasks.Task ResponseConnectAsync(int appId, string requesterBtMac, int port, int status, NetworkType networkType, WifiNetworkInterface requiredWifiInterface)
    {
        return base.Channel.ResponseConnectAsync(appId, requesterBtMac, port, status, networkType, requiredWifiInterface);
    }

    public void ResponseConnection(int appId, ResponseConnectionInfo responseConnectionInfo)
    {
        base.Channel.ResponseConnection(appId, responseConnectionInfo);
    }

    public System.Threading.Tasks.Task ResponseConnectionAsync(int appId, ResponseConnectionInfo responseConnectionInfo)
    {
        return base.Channel.ResponseConnectionAsync(appId, responseConnectionInfo);
    }

    public void KeepAlive(int appId)
    {
        base.Channel.KeepAlive(appId);
    }

    public System.Threading.Tasks.Task KeepAliveAsync(int appId)
    {
        return base.Channel.KeepAliveAsync(appId);
    }

    public void KeepAliveForTime(int appId, long duration)
    {
        base.Channel.KeepAliveForTime(appId, duration);
    }

    public System.Threading.Tasks.Task KeepAliveForTimeAsync(int appId, long duration)
    {
        return base.Channel.KeepAliveForTimeAsync(appId, duration);
    }

    public void CheckApStatus(int appId, string btMac)
    {
        base.Channel.CheckApStatus(appId, btMac);
    }

    public System.Threading.Tasks.Task CheckApStatusAsync(int appId, string btMac)
    {
        return base.Channel.CheckApStatusAsync(appId, btMac);
    }

    public bool CheckVersion(int appId, string btMac)
    {
        return base.Channel.CheckVersion(appId, btMac);
    }

    public System.Threading.Tasks.Task<bool> CheckVersionAsync(int appId, string btMac)
    {
        return base.Channel.CheckVersionAsync(appId, btMac);
    }

    public void StartNetworkInfoListener(int appId)
    {
        base.Channel.StartNetworkInfoListener(appId);
    }

    public System.Threading.Tasks.Task StartNetworkInfoListenerAsync(int appId)
    {
        return base.Channel.StartNetworkInfoListenerAsync(appId);
    }

    public void StartDiscovery(int appId)
    {
        base.Channel.StartDiscovery(appId);
    }

    public System.Threading.Tasks.Task StartDiscoveryAsync(int appId)
    {
        return base.Channel.StartDiscoveryAsync(appId);
    }

    public void StopDiscovery(int appId)
    {
        base.Channel.StopDiscovery(appId);
    }

    public System.Threading.Tasks.Task StopDiscoveryAsync(int appId)
    {
        return base.Channel.StopDiscoveryAsync(appId);
    }

    public void StartExtendedDiscovery(int appId)
    {
        base.Channel.StartExtendedDiscovery(appId);
    }

    public System.Threading.Tasks.Task StartExtendedDiscoveryAsync(int appId)
    {
        return base.Channel.StartExtendedDiscoveryAsync(appId);
    }

    public void StopExtendedDiscovery(int appId)
    {
        base.Channel.StopExtendedDiscovery(appId);
    }

    public System.Threading.Tasks.Task StopExtendedDiscoveryAsync(int appId)
    {
        return base.Channel.StopExtendedDiscoveryAsync(appId);
    }

    public void StartFastDiscovery(int appId, int sampleInterval, int[] deviceTypes)
    {
        base.Channel.StartFastDiscovery(appId, sampleInterval, deviceTypes);
    }

    public System.Threading.Tasks.Task StartFastDiscoveryAsync(int appId, int sampleInterval, int[] deviceTypes)
    {
        return base.Channel.StartFastDiscoveryAsync(appId, sampleInterval, deviceTypes);
    }

    public Device[] GetMyNearbyDevices(int appId)
    {
        return base.Channel.GetMyNearbyDevices(appId);
    }

    public System.Threading.Tasks.Task<Device[]> GetMyNearbyDevicesAsync(int appId)
    {
        return base.Channel.GetMyNearbyDevicesAsync(appId);
    }

    public void StartAdvertisement(int appId, byte[] contextData)
    {
        base.Channel.StartAdvertisement(appId, contextData);
    }

    public System.Threading.Tasks.Task StartAdvertisementAsync(int appId, byte[] contextData)
    {
        return base.Channel.StartAdvertisementAsync(appId, contextData);
    }

    public void UpdateAdvertisement(int appId, byte[] contextData)
    {
        base.Channel.UpdateAdvertisement(appId, contextData);
    }

    public System.Threading.Tasks.Task UpdateAdvertisementAsync(int appId, byte[] contextData)
    {
        return base.Channel.UpdateAdvertisementAsync(appId, contextData);
    }

    public void StopAdvertisement(int appId)
    {
        base.Channel.StopAdvertisement(appId);
    }

    public System.Threading.Tasks.Task StopAdvertisementAsync(int appId)
    {
        return base.Channel.StopAdvertisementAsync(appId);
    }

    public byte GetFrameVersion(int appId, string btMac)
    {
        return base.Channel.GetFrameVersion(appId, btMac);
    }

    public System.Threading.Tasks.Task<byte> GetFrameVersionAsync(int appId, string btMac)
    {
        return base.Channel.GetFrameVersionAsync(appId, btMac);
    }

    public void SendMessage(int appId, string btMac, byte[] message, byte messageId)
    {
        base.Channel.SendMessage(appId, btMac, message, messageId);
    }

    public System.Threading.Tasks.Task SendMessageAsync(int appId, string btMac, byte[] message, byte messageId)
    {
        return base.Channel.SendMessageAsync(appId, btMac, message, messageId);
    }

    public void StartMessageListener(int appId)
    {
        base.Channel.StartMessageListener(appId);
    }

    public System.Threading.Tasks.Task StartMessageListenerAsync(int appId)
    {
        return base.Channel.StartMessageListenerAsync(appId);
    }

    public void StopMessageListener(int appId)
    {
        base.Channel.StopMessageListener(appId);
    }

    public System.Threading.Tasks.Task StopMessageListenerAsync(int appId)
    {
        return base.Channel.StopMessageListenerAsync(appId);
    }

    public void SetWiFiDirectStatus(int appId, WFDConnectionInfo wfdConnectionInfo)
    {
        base.Channel.SetWiFiDirectStatus(appId, wfdConnectionInfo);
    }

    public System.Threading.Tasks.Task SetWiFiDirectStatusAsync(int appId, WFDConnectionInfo wfdConnectionInfo)
    {
        return base.Channel.SetWiFiDirectStatusAsync(appId, wfdConnectionInfo);
    }

    public WFDConnectionInfo GetWiFiDirectStatus(int appId)
    {
        return base.Channel.GetWiFiDirectStatus(appId);
    }

    public System.Threading.Tasks.Task<WFDConnectionInfo> GetWiFiDirectStatusAsync(int appId)
    {
        return base.Channel.GetWiFiDirectStatusAsync(appId);
    }

    public ResourceInfo GetResourceInfo(int appId, string btMac, int resourceId)
    {
        return base.Channel.GetResourceInfo(appId, btMac, resourceId);
    }

    public System.Threading.Tasks.Task<ResourceInfo> GetResourceInfoAsync(int appId, string btMac, int resourceId)
    {
        return base.Channel.GetResourceInfoAsync(appId, btMac, resourceId);
    }

    public void SetResourceInfo(int appId, ResourceInfo resourceInfo)
    {
        base.Channel.SetResourceInfo(appId, resourceInfo);
    }

    public System.Threading.Tasks.Task SetResourceInfoAsync(int appId, ResourceInfo resourceInfo)
    {
        return base.Channel.SetResourceInfoAsync(appId, resourceInfo);
    }

    public void AcquirePreConnection(int appId, string btMac)
    {
        base.Channel.AcquirePreConnection(appId, btMac);
    }

    public System.Threading.Tasks.Task AcquirePreConnectionAsync(int appId, string btMac)
    {
        return base.Channel.AcquirePreConnectionAsync(appId, btMac);
    }

    public void ReleasePreConnection(int appId, string btMac)
    {
        base.Channel.ReleasePreConnection(appId, btMac);
    }

    public System.Threading.Tasks.Task ReleasePreConnectionAsync(int appId, string btMac)
    {
        return base.Channel.ReleasePreConnectionAsync(appId, btMac);
    }

    public void RegisterAppActionListener(int appId, int state)
    {
        base.Channel.RegisterAppActionListener(appId, state);
    }

    public System.Threading.Tasks.Task RegisterAppActionListenerAsync(int appId, int state)
    {
        return base.Channel.RegisterAppActionListenerAsync(appId, state);
    }

    public void InvokeAction(int appId, string btMac, ActionInfo actionInfo)
    {
        base.Channel.InvokeAction(appId, btMac, actionInfo);
    }

    public System.Threading.Tasks.Task InvokeActionAsync(int appId, string btMac, ActionInfo actionInfo)
    {
        return base.Channel.InvokeActionAsync(appId, btMac, actionInfo);
    }
    }
}
