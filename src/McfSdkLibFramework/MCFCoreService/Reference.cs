namespace McfSdkLibFramework.MCFCoreService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MCFStatus", Namespace="http://schemas.datacontract.org/2004/07/MCFWcfService")]
    public enum MCFStatus : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NOT_INSTALLED = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RUNNING = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DOWN = 2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Topology", Namespace="http://schemas.datacontract.org/2004/07/MCFCoreCommon.NetworkProfiles")]
    public enum Topology : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NETWORK_TOPOLOGY_NOT_SELECTED = 20,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NETWORK_TOPOLOGY_1_1 = 21,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NETWORK_TOPOLOGY_STAR = 22,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NETWORK_TOPOLOGY_MESH = 23,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NETWORK_TOPOLOGY_MIN = 21,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NETWORK_TOPOLOGY_MAX = 22,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NETWORK_TOPOLOGY_DEFAULT = 21,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="NetworkType", Namespace="http://schemas.datacontract.org/2004/07/MCFCoreCommon.NetworkProfiles")]
    public enum NetworkType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NETWORK_TYPE_NOT_SELECTED = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NETWORK_TYPE_BT = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NETWORK_TYPE_WIFI = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NETWORK_TYPE_WIFI_P2P = 13,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NETWORK_TYPE_MIN = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NETWORK_TYPE_MAX = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NETWORK_TYPE_DEFAULT = 12,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="NetworkRole", Namespace="http://schemas.datacontract.org/2004/07/MCFCoreCommon.NetworkProfiles")]
    public enum NetworkRole : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NETWORK_ROLE_NOT_SELECTED = 30,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NETWORK_ROLE_GROUP_OWNER = 31,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NETWORK_ROLE_GROUP_CLIENT = 32,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NETWORK_ROLE_STA = 33,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NETWORK_ROLE_HOTSPOT_AP = 34,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NETWORK_ROLE_HOTSPOT_STA = 35,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NETWORK_ROLE_AWARE_SUBSCRIBER = 36,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NETWORK_ROLE_AWARE_PUBLISHER = 37,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NETWORK_ROLE_UNKNOWN = 38,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NETWORK_ROLE_ETHERNET = 39,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NETWORK_ROLE_ETHERNET_STA = 40,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NETWORK_ROLE_DEFAULT = 30,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="WifiNetworkInterface", Namespace="http://schemas.datacontract.org/2004/07/MCFCoreCommon.NetworkProfiles")]
    public enum WifiNetworkInterface : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WIFI_INTERFACE_INVALID = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WIFI_INTERFACE_AP = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WIFI_INTERFACE_AWARE = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WIFI_INTERFACE_P2P = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WIFI_INTERFACE_HOTSPOT_AP = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WIFI_INTERFACE_AP_SWITCHING = 16,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WIFI_INTERFACE_AVAILABLE_HOTSPOT_CREATE = 32,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WIFI_INTERFACE_AVAILABLE_HOTSPOT_CONNECT = 64,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WIFI_INTERFACE_ANY = 31,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="MCFCoreService.IMCFService", CallbackContract=typeof(McfSdkLibFramework.MCFCoreService.IMCFServiceCallback), SessionMode=System.ServiceModel.SessionMode.Required)]
    public interface IMCFService {
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMCFService/GetVersion", ReplyAction="http://tempuri.org/IMCFService/GetVersionResponse")]
        string GetVersion();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMCFService/GetVersion", ReplyAction="http://tempuri.org/IMCFService/GetVersionResponse")]
        System.Threading.Tasks.Task<string> GetVersionAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMCFService/GetMCFInfo", ReplyAction="http://tempuri.org/IMCFService/GetMCFInfoResponse")]
        McfSdkLibFramework.MCFCoreService.MCFInfo GetMCFInfo();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMCFService/GetMCFInfo", ReplyAction="http://tempuri.org/IMCFService/GetMCFInfoResponse")]
        System.Threading.Tasks.Task<McfSdkLibFramework.MCFCoreService.MCFInfo> GetMCFInfoAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMCFService/GetMyBluetoothMacAddress", ReplyAction="http://tempuri.org/IMCFService/GetMyBluetoothMacAddressResponse")]
        string GetMyBluetoothMacAddress();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMCFService/GetMyBluetoothMacAddress", ReplyAction="http://tempuri.org/IMCFService/GetMyBluetoothMacAddressResponse")]
        System.Threading.Tasks.Task<string> GetMyBluetoothMacAddressAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMCFService/IsMiraCastOn", ReplyAction="http://tempuri.org/IMCFService/IsMiraCastOnResponse")]
        bool IsMiraCastOn(int appId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMCFService/IsMiraCastOn", ReplyAction="http://tempuri.org/IMCFService/IsMiraCastOnResponse")]
        System.Threading.Tasks.Task<bool> IsMiraCastOnAsync(int appId);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IMCFService/Init")]
        void Init(int appId, string sdkVersion, string appVersion);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IMCFService/Init")]
        System.Threading.Tasks.Task InitAsync(int appId, string sdkVersion, string appVersion);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IMCFService/InitService")]
        void InitService(int appId, McfSdkLibFramework.MCFCoreService.AppInfo appInfo);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IMCFService/InitService")]
        System.Threading.Tasks.Task InitServiceAsync(int appId, McfSdkLibFramework.MCFCoreService.AppInfo appInfo);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IMCFService/DeInitService")]
        void DeInitService(int appId);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IMCFService/DeInitService")]
        System.Threading.Tasks.Task DeInitServiceAsync(int appId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMCFService/OpenSession", ReplyAction="http://tempuri.org/IMCFService/OpenSessionResponse")]
        bool OpenSession(int appId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMCFService/OpenSession", ReplyAction="http://tempuri.org/IMCFService/OpenSessionResponse")]
        System.Threading.Tasks.Task<bool> OpenSessionAsync(int appId);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IMCFService/CloseSession")]
        void CloseSession(int appId);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IMCFService/CloseSession")]
        System.Threading.Tasks.Task CloseSessionAsync(int appId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMCFService/TryRecoverySession", ReplyAction="http://tempuri.org/IMCFService/TryRecoverySessionResponse")]
        bool TryRecoverySession(int appId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMCFService/TryRecoverySession", ReplyAction="http://tempuri.org/IMCFService/TryRecoverySessionResponse")]
        System.Threading.Tasks.Task<bool> TryRecoverySessionAsync(int appId);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IMCFService/Disconnect")]
        void Disconnect(int appId, string btMac, McfSdkLibFramework.MCFCoreService.DisconnectReason disconnectReason);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IMCFService/Disconnect")]
        System.Threading.Tasks.Task DisconnectAsync(int appId, string btMac, McfSdkLibFramework.MCFCoreService.DisconnectReason disconnectReason);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IMCFService/RequestConnect")]
        void RequestConnect(int appId, string btMac, int port, McfSdkLibFramework.MCFCoreService.ContinuityNetworkPolicy continuityNetworkPolicy);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IMCFService/RequestConnect")]
        System.Threading.Tasks.Task RequestConnectAsync(int appId, string btMac, int port, McfSdkLibFramework.MCFCoreService.ContinuityNetworkPolicy continuityNetworkPolicy);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IMCFService/RequestConnectWithDisconnect")]
        void RequestConnectWithDisconnect(int appId, string btMac, int port, McfSdkLibFramework.MCFCoreService.ContinuityNetworkPolicy continuityNetworkPolicy);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IMCFService/RequestConnectWithDisconnect")]
        System.Threading.Tasks.Task RequestConnectWithDisconnectAsync(int appId, string btMac, int port, McfSdkLibFramework.MCFCoreService.ContinuityNetworkPolicy continuityNetworkPolicy);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMCFService/RegisterResponseConnectionCallback", ReplyAction="http://tempuri.org/IMCFService/RegisterResponseConnectionCallbackResponse")]
        int RegisterResponseConnectionCallback(int appId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMCFService/RegisterResponseConnectionCallback", ReplyAction="http://tempuri.org/IMCFService/RegisterResponseConnectionCallbackResponse")]
        System.Threading.Tasks.Task<int> RegisterResponseConnectionCallbackAsync(int appId);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IMCFService/ResponseConnect")]
        void ResponseConnect(int appId, string requesterBtMac, int port, int status, McfSdkLibFramework.MCFCoreService.NetworkType networkType, McfSdkLibFramework.MCFCoreService.WifiNetworkInterface requiredWifiInterface);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IMCFService/ResponseConnect")]
        System.Threading.Tasks.Task ResponseConnectAsync(int appId, string requesterBtMac, int port, int status, McfSdkLibFramework.MCFCoreService.NetworkType networkType, McfSdkLibFramework.MCFCoreService.WifiNetworkInterface requiredWifiInterface);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IMCFService/ResponseConnection")]
        void ResponseConnection(int appId, McfSdkLibFramework.MCFCoreService.ResponseConnectionInfo responseConnectionInfo);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IMCFService/ResponseConnection")]
        System.Threading.Tasks.Task ResponseConnectionAsync(int appId, McfSdkLibFramework.MCFCoreService.ResponseConnectionInfo responseConnectionInfo);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IMCFService/KeepAlive")]
        void KeepAlive(int appId);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IMCFService/KeepAlive")]
        System.Threading.Tasks.Task KeepAliveAsync(int appId);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IMCFService/KeepAliveForTime")]
        void KeepAliveForTime(int appId, long duration);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IMCFService/KeepAliveForTime")]
        System.Threading.Tasks.Task KeepAliveForTimeAsync(int appId, long duration);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IMCFService/CheckApStatus")]
        void CheckApStatus(int appId, string btMac);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IMCFService/CheckApStatus")]
        System.Threading.Tasks.Task CheckApStatusAsync(int appId, string btMac);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMCFService/CheckVersion", ReplyAction="http://tempuri.org/IMCFService/CheckVersionResponse")]
        bool CheckVersion(int appId, string btMac);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMCFService/CheckVersion", ReplyAction="http://tempuri.org/IMCFService/CheckVersionResponse")]
        System.Threading.Tasks.Task<bool> CheckVersionAsync(int appId, string btMac);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IMCFService/StartNetworkInfoListener")]
        void StartNetworkInfoListener(int appId);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IMCFService/StartNetworkInfoListener")]
        System.Threading.Tasks.Task StartNetworkInfoListenerAsync(int appId);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IMCFService/StartDiscovery")]
        void StartDiscovery(int appId);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IMCFService/StartDiscovery")]
        System.Threading.Tasks.Task StartDiscoveryAsync(int appId);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IMCFService/StopDiscovery")]
        void StopDiscovery(int appId);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IMCFService/StopDiscovery")]
        System.Threading.Tasks.Task StopDiscoveryAsync(int appId);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IMCFService/StartExtendedDiscovery")]
        void StartExtendedDiscovery(int appId);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IMCFService/StartExtendedDiscovery")]
        System.Threading.Tasks.Task StartExtendedDiscoveryAsync(int appId);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IMCFService/StopExtendedDiscovery")]
        void StopExtendedDiscovery(int appId);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IMCFService/StopExtendedDiscovery")]
        System.Threading.Tasks.Task StopExtendedDiscoveryAsync(int appId);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IMCFService/StartFastDiscovery")]
        void StartFastDiscovery(int appId, int sampleInterval, int[] deviceTypes);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IMCFService/StartFastDiscovery")]
        System.Threading.Tasks.Task StartFastDiscoveryAsync(int appId, int sampleInterval, int[] deviceTypes);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMCFService/GetMyNearbyDevices", ReplyAction="http://tempuri.org/IMCFService/GetMyNearbyDevicesResponse")]
        McfSdkLibFramework.MCFCoreService.Device[] GetMyNearbyDevices(int appId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMCFService/GetMyNearbyDevices", ReplyAction="http://tempuri.org/IMCFService/GetMyNearbyDevicesResponse")]
        System.Threading.Tasks.Task<McfSdkLibFramework.MCFCoreService.Device[]> GetMyNearbyDevicesAsync(int appId);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IMCFService/StartAdvertisement")]
        void StartAdvertisement(int appId, byte[] contextData);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IMCFService/StartAdvertisement")]
        System.Threading.Tasks.Task StartAdvertisementAsync(int appId, byte[] contextData);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IMCFService/UpdateAdvertisement")]
        void UpdateAdvertisement(int appId, byte[] contextData);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IMCFService/UpdateAdvertisement")]
        System.Threading.Tasks.Task UpdateAdvertisementAsync(int appId, byte[] contextData);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IMCFService/StopAdvertisement")]
        void StopAdvertisement(int appId);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IMCFService/StopAdvertisement")]
        System.Threading.Tasks.Task StopAdvertisementAsync(int appId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMCFService/GetFrameVersion", ReplyAction="http://tempuri.org/IMCFService/GetFrameVersionResponse")]
        byte GetFrameVersion(int appId, string btMac);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMCFService/GetFrameVersion", ReplyAction="http://tempuri.org/IMCFService/GetFrameVersionResponse")]
        System.Threading.Tasks.Task<byte> GetFrameVersionAsync(int appId, string btMac);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IMCFService/SendMessage")]
        void SendMessage(int appId, string btMac, byte[] message, byte messageId);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IMCFService/SendMessage")]
        System.Threading.Tasks.Task SendMessageAsync(int appId, string btMac, byte[] message, byte messageId);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IMCFService/StartMessageListener")]
        void StartMessageListener(int appId);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IMCFService/StartMessageListener")]
        System.Threading.Tasks.Task StartMessageListenerAsync(int appId);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IMCFService/StopMessageListener")]
        void StopMessageListener(int appId);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IMCFService/StopMessageListener")]
        System.Threading.Tasks.Task StopMessageListenerAsync(int appId);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IMCFService/SetWiFiDirectStatus")]
        void SetWiFiDirectStatus(int appId, McfSdkLibFramework.MCFCoreService.WFDConnectionInfo wfdConnectionInfo);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IMCFService/SetWiFiDirectStatus")]
        System.Threading.Tasks.Task SetWiFiDirectStatusAsync(int appId, McfSdkLibFramework.MCFCoreService.WFDConnectionInfo wfdConnectionInfo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMCFService/GetWiFiDirectStatus", ReplyAction="http://tempuri.org/IMCFService/GetWiFiDirectStatusResponse")]
        McfSdkLibFramework.MCFCoreService.WFDConnectionInfo GetWiFiDirectStatus(int appId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMCFService/GetWiFiDirectStatus", ReplyAction="http://tempuri.org/IMCFService/GetWiFiDirectStatusResponse")]
        System.Threading.Tasks.Task<McfSdkLibFramework.MCFCoreService.WFDConnectionInfo> GetWiFiDirectStatusAsync(int appId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMCFService/GetResourceInfo", ReplyAction="http://tempuri.org/IMCFService/GetResourceInfoResponse")]
        McfSdkLibFramework.MCFCoreService.ResourceInfo GetResourceInfo(int appId, string btMac, int resourceId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMCFService/GetResourceInfo", ReplyAction="http://tempuri.org/IMCFService/GetResourceInfoResponse")]
        System.Threading.Tasks.Task<McfSdkLibFramework.MCFCoreService.ResourceInfo> GetResourceInfoAsync(int appId, string btMac, int resourceId);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IMCFService/SetResourceInfo")]
        void SetResourceInfo(int appId, McfSdkLibFramework.MCFCoreService.ResourceInfo resourceInfo);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IMCFService/SetResourceInfo")]
        System.Threading.Tasks.Task SetResourceInfoAsync(int appId, McfSdkLibFramework.MCFCoreService.ResourceInfo resourceInfo);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IMCFService/AcquirePreConnection")]
        void AcquirePreConnection(int appId, string btMac);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IMCFService/AcquirePreConnection")]
        System.Threading.Tasks.Task AcquirePreConnectionAsync(int appId, string btMac);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IMCFService/ReleasePreConnection")]
        void ReleasePreConnection(int appId, string btMac);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IMCFService/ReleasePreConnection")]
        System.Threading.Tasks.Task ReleasePreConnectionAsync(int appId, string btMac);

        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IMCFService/RegisterAppActionListener")]
        void RegisterAppActionListener(int appId, int state);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IMCFService/RegisterAppActionListener")]
        System.Threading.Tasks.Task RegisterAppActionListenerAsync(int appId, int state);

        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IMCFService/InvokeAction")]
        void InvokeAction(int appId, string btMac, McfSdkLibFramework.MCFCoreService.ActionInfo actionInfo);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IMCFService/InvokeAction")]
        System.Threading.Tasks.Task InvokeActionAsync(int appId, string btMac, McfSdkLibFramework.MCFCoreService.ActionInfo actionInfo);
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface IMCFServiceCallback {
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IMCFService/OnInitComplete")]
        void OnInitComplete(int appId, McfSdkLibFramework.MCFCoreService.ErrorStatus status, int bgPermissionStatus);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IMCFService/OnRequestConnect")]
        void OnRequestConnect(int appId, string btMac, string ip, int port, byte[] sessionKey, McfSdkLibFramework.MCFCoreService.ErrorStatus status, McfSdkLibFramework.MCFCoreService.NetworkRole networkRole, McfSdkLibFramework.MCFCoreService.WifiNetworkInterface selectedWifiInterface);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IMCFService/OnRequestConnectionCompleted")]
        void OnRequestConnectionCompleted(int appId, McfSdkLibFramework.MCFCoreService.ConnectionInfo connectionInfo);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IMCFService/OnResponseConnect")]
        void OnResponseConnect(int appId, string btMac, string ip, int port, byte[] sessionKey, McfSdkLibFramework.MCFCoreService.ErrorStatus status, McfSdkLibFramework.MCFCoreService.NetworkRole networkRole, McfSdkLibFramework.MCFCoreService.WifiNetworkInterface selectedWifiInterface);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IMCFService/OnResponseConnectionCompleted")]
        void OnResponseConnectionCompleted(int appId, McfSdkLibFramework.MCFCoreService.ConnectionInfo connectionInfo);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IMCFService/OnDeviceDisconnected")]
        void OnDeviceDisconnected(int appId, string btMac, int disconnectReason);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IMCFService/OnConnectionRequestReceived")]
        void OnConnectionRequestReceived(int appId, McfSdkLibFramework.MCFCoreService.Device device, McfSdkLibFramework.MCFCoreService.ContinuityNetworkPolicy continuityNetworkPolicy);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IMCFService/OnConnectionReceived")]
        void OnConnectionReceived(int appId, string btMac, string ip, int port);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IMCFService/OnErrorOccured")]
        void OnErrorOccured(McfSdkLibFramework.MCFCoreService.ErrorStatus status);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IMCFService/OnSessionStatusChanged")]
        void OnSessionStatusChanged(int appId, int status);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IMCFService/PingClient")]
        void PingClient();
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IMCFService/OnApStatus")]
        void OnApStatus(int appId, string btMac, int status, int apStatus);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IMCFService/OnWifiInfoUpdated")]
        void OnWifiInfoUpdated(McfSdkLibFramework.MCFCoreService.ContinuityWifiInfo[] continuityWifiInfoList);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IMCFService/OnDiscoveryStatusChanged")]
        void OnDiscoveryStatusChanged(int appId, McfSdkLibFramework.MCFCoreService.ErrorStatus status, int bgPermissionStatus);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IMCFService/OnDeviceChanged")]
        void OnDeviceChanged(int appId);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IMCFService/OnCheckVersionResult")]
        void OnCheckVersionResult(int appId, string btMac, long appVersionCode, long coreVersionCode);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IMCFService/OnBluetoothStateUpdate")]
        void OnBluetoothStateUpdate(int appId, int state);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IMCFService/OnAdvertisementStatusChanged")]
        void OnAdvertisementStatusChanged(int appId, McfSdkLibFramework.MCFCoreService.ErrorStatus status);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IMCFService/OnDiscoveryErrorOccured")]
        void OnDiscoveryErrorOccured(McfSdkLibFramework.MCFCoreService.ErrorStatus status);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IMCFService/OnMessageSent")]
        void OnMessageSent(int appId, int messageId, McfSdkLibFramework.MCFCoreService.ErrorStatus status);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IMCFService/OnMessageReceived")]
        void OnMessageReceived(int appId, string senderBtMac, int messageId, byte[] message);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IMCFService/OnSimpleMessageErrorOccured")]
        void OnSimpleMessageErrorOccured(McfSdkLibFramework.MCFCoreService.ErrorStatus status);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IMCFService/SetResourceInfoStatus")]
        void SetResourceInfoStatus(int appId, McfSdkLibFramework.MCFCoreService.ErrorStatus status);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IMCFService/OnPreConnectionStatusChanged")]
        void OnPreConnectionStatusChanged(int appId, McfSdkLibFramework.MCFCoreService.PreConnectionInfo connectionInfo);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IMCFService/OnActionChanged")]
        void OnActionChanged(int appId, string btMac, McfSdkLibFramework.MCFCoreService.ActionInfo actionInfo);
    }
}
