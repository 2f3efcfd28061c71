/*
 * Splits the Core's surface into three contracts: discovery and advertising, session and
 * connection setup, and simple messaging. Methods return an ErrorCode or data at once, and events
 * typed with the CoreEvents delegates report later outcomes. Calls such as CheckApStatus,
 * RequestConnect and SendMessage take a Bluetooth MAC rather than a device id, so DiscoveryManager
 * resolves ids to MACs before calling.
 */
using McfSdkLib.Core.Events;
using McfSdkLib.Models;
using McfSdkLib.Models.Enums;
using McfSdkLib.Models.Policy;
using McfSdkLib.Session.Connections;

namespace McfSdkLib.Core
{
    public interface ICoreDiscovery
    {
        event CoreDiscoveryEvents.DiscoveryStatusChangedEventHandler DiscoveryStatusChanged;
        event CoreDiscoveryEvents.DeviceChangedEventHandler DeviceChanged;
        event CoreDiscoveryEvents.AdvertisementStatusChangedEventHandler AdvertisementStatusChanged;
        /// <summary>
        /// The same ErrorOccurred delegate is declared in ICoreSimpleMessage too, so each part
        /// reports its own errors.
        /// </summary>
        event CoreEvents.ErrorOccurredEventHandler ErrorOccurred;
        event CoreDiscoveryEvents.ApStatusChangedEventHandler ApStatusChanged;
        event CoreDiscoveryEvents.CheckVersionResultEventHandler CheckVersionResult;

        ErrorCode StartAdvertisement(byte[] contextData);
        ErrorCode StopAdvertisement();
        ErrorCode StartDiscovery();
        ErrorCode StartFastDiscovery(int sampleInterval, DeviceType[] deviceTypes);
        ErrorCode StopDiscovery();
        ErrorCode StartExtendedDiscovery();
        ErrorCode StopExtendedDiscovery();
        ErrorCode CheckApStatus(string btMac);
        Device[] GetMyNearbyDevices();
        ErrorCode CheckVersion(string bluetoothMac);
        /// <summary>
        /// Returns the byte with no error code. DiscoveryManager.GetFrameVersion wraps it to add
        /// one.
        /// </summary>
        byte GetFrameVersion(string bluetoothMac);
    }

    public interface ICoreSession
    {
        event CoreSessionEvents.PreRequestConnectionReceivedEventHandler PreConnectionStatusChanged;
        event CoreSessionEvents.RequestConnectionReceivedEventHandler RequestConnectionCompletedReceived;
        event CoreSessionEvents.ConnectionRequestReceivedEventHandler ConnectionRequestReceived;
        event CoreSessionEvents.ResponseConnectionReceivedEventHandler ResponseConnectionCompletedReceived;
        event CoreSessionEvents.SessionErrorOccurredEventHandler SessionErrorOccurred;
        event CoreSessionEvents.DeviceDisconnectedEventHandler DeviceDisconnected;

        /// <summary>
        /// Returns bool, unlike the ErrorCode results of the other session calls.
        /// </summary>
        bool OpenSession();
        ErrorCode CloseSession();
        ErrorCode Disconnect(string btMac, ErrorCode error);
        /// <summary>
        /// Acquire and release form a pair. PreConnectionStatusChanged carries the resulting
        /// PreConnectionStatus.
        /// </summary>
        ErrorCode AcquirePreConnection(string btMac);
        ErrorCode ReleasePreConnection(string btMac);
        ErrorCode RequestConnect(string btMac, int port, ContinuityNetworkPolicy continuityNetworkPolicy);
        ErrorCode ResponseConnection(ResponseConnectionInfo responseInfo);
    }

    public interface ICoreSimpleMessage
    {
        event CoreSimpleMessageEvents.MessageSentEventHandler MessageSent;
        event CoreSimpleMessageEvents.MessageReceivedEventHandler MessageReceived;
        event CoreEvents.ErrorOccurredEventHandler ErrorOccurred;

        ErrorCode SendMessage(string btMac, byte[] message);
        ErrorCode StartMessageListener();
        ErrorCode StopMessageListener();
    }
}
