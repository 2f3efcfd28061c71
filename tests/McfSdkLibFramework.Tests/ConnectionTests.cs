/*
 * Drives the SDK's session and simple-message managers against the core and checks what comes back
 * through their events. Each test hooks its events onto TaskCompletionSource objects before
 * InitializeWithCore, so callbacks that arrive during or right after init have a handler, then
 * calls the SDK and reads each result with Wait. Three tests aim their calls at this machine's own
 * device id. The core turns such a call into an incoming request, a loopback connection, a
 * pre-connection status or a message delivered to the same app, so one SDK instance plays both
 * ends.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using McfSdkLib.Models;
using McfSdkLib.Models.Connection;
using McfSdkLib.Models.Enums;
using McfSdkLib.Models.Policy;
using Xunit;

namespace McfSdkLibFramework.Tests
{
    public class ConnectionTests : SdkTest
    {
        /// <summary>
        /// RequestConnect takes this policy each time it is called here. The policy lists only the
        /// AP Wi-Fi interface.
        /// </summary>
        private static readonly ContinuityNetworkPolicy Policy = new ContinuityNetworkPolicy
        {
            AvailableWifiInterfaceList = new List<WifiNetworkInterface> { WifiNetworkInterface.WIFI_INTERFACE_AP }
        };

        [Fact]
        public async Task RequestConnect_ToANearbyDevice_IsAcceptedAtItsAddress()
        {
            var completed = new TaskCompletionSource<Tuple<string, ConnectionInfoResponse>>();
            // TrySetResult keeps only the first completion, so a later callback for the same event
            // is ignored instead of throwing.
            Sdk.SessionManager.RequestConnectionCompleted += (deviceId, key, response) => completed.TrySetResult(Tuple.Create(deviceId, response));
            // Before init, CloseSession gives SessionNotInitialized. The end of the test checks
            // the same code again after a successful close.
            Assert.Equal((int)ErrorCode.SessionNotInitialized, Sdk.SessionManager.CloseSession());
            await InitializeWithCore();
            var phoneId = new MacAddress(PhoneMac).ToDeviceId();
            Sdk.DiscoveryManager.GetMyNearbyDevices();

            Assert.Equal((int)ErrorCode.Success, Sdk.SessionManager.OpenSession());
            Assert.Equal(ErrorCode.Success, Sdk.SessionManager.RequestConnect(phoneId, 9000, Policy));

            // For another device, the core answers at once with that device's IP as it knows it,
            // the requested port and a fresh GUID as session key. The test expects the phone's id,
            // Accept true and port 9000.
            var (deviceId, response) = Wait(completed);
            Assert.Equal(phoneId, deviceId);
            Assert.True(response.Accept);
            Assert.Equal(new IPEndPoint(IPAddress.Parse("127.0.0.2"), 9000), response.IpEndPoint);
            // An id that names no known device gives IsNull as the direct return, and no callback
            // is awaited for it.
            Assert.Equal(ErrorCode.IsNull, Sdk.SessionManager.RequestConnect("unknown", 9000, Policy));
            Assert.Equal((int)ErrorCode.Success, Sdk.SessionManager.CloseSession());
            Assert.Equal((int)ErrorCode.SessionNotInitialized, Sdk.SessionManager.CloseSession());
        }

        [Fact]
        public async Task IncomingRequest_AnsweredAndDisconnected_ReachesBothSides()
        {
            var received = new TaskCompletionSource<Device>();
            var responded = new TaskCompletionSource<ConnectionInfoResponse>();
            var requested = new TaskCompletionSource<ConnectionInfoResponse>();
            var disconnected = new TaskCompletionSource<ErrorCode>();
            Sdk.SessionManager.ConnectionRequestReceived += (device, policy) => received.TrySetResult(device);
            Sdk.SessionManager.ResponseConnectionCompleted += (deviceId, key, response) => responded.TrySetResult(response);
            Sdk.SessionManager.RequestConnectionCompleted += (deviceId, key, response) => requested.TrySetResult(response);
            Sdk.SessionManager.DeviceDisconnected += (deviceId, reason) => disconnected.TrySetResult(reason);
            await InitializeWithCore();
            var myDeviceId = Sdk.GetMyDevice().DeviceId;

            // A request to this machine's own id makes the core store a pending request for the
            // app. The core then sends ConnectionRequestReceived, naming this PC as the requesting
            // device, to each session of the app that registered for responses.
            Assert.Equal(ErrorCode.Success, Sdk.SessionManager.RequestConnect(myDeviceId, 9100, Policy));
            Assert.Equal(myDeviceId, Wait(received).DeviceId);
            // The third argument, 0, is expected to accept. On acceptance, the core records
            // requester and responder as one connection and sends a completion event to each.
            Assert.Equal(ErrorCode.Success, Sdk.SessionManager.ResponseConnection(myDeviceId, 9100, 0, NetworkType.NETWORK_TYPE_WIFI, WifiNetworkInterface.WIFI_INTERFACE_AP));

            Assert.True(Wait(responded).Accept);
            // The requester gets the loopback address with the port from the response, 9100.
            Assert.Equal(new IPEndPoint(IPAddress.Loopback, 9100), Wait(requested).IpEndPoint);
            // Disconnect removes each connection this client is part of and notifies the other
            // end. Both ends are this same client here, so DeviceDisconnected comes back to this
            // SDK with the reason passed in.
            Assert.Equal(ErrorCode.Success, Sdk.SessionManager.Disconnect(myDeviceId, ErrorCode.DISCONNECTED_BY_APP));
            Assert.Equal(ErrorCode.DISCONNECTED_BY_APP, Wait(disconnected));
        }

        [Fact]
        public async Task PreConnection_AcquireAndRelease()
        {
            var statuses = new List<PreConnectionStatus>();
            var released = new TaskCompletionSource<string>();
            Sdk.SessionManager.PreConnectionStatusChanged += (appId, deviceId, type, status) =>
            {
                statuses.Add(status);
                if (status == PreConnectionStatus.Released) released.TrySetResult(deviceId);
            };
            await InitializeWithCore();
            var myDeviceId = Sdk.GetMyDevice().DeviceId;

            Assert.Equal(ErrorCode.Success, Sdk.SessionManager.AcquirePreConnection(myDeviceId));
            // The core fires each callback on its own task, so their order is not fixed. The pause
            // lets Acquired arrive before Release is sent; without it the statuses list could come
            // out reversed.
            await Task.Delay(500);
            Assert.Equal(ErrorCode.Success, Sdk.SessionManager.ReleasePreConnection(myDeviceId));

            Assert.Equal(myDeviceId, Wait(released));
            // The core sends status 1 for acquire and 0 for release. The test expects the SDK to
            // report them as Acquired then Released.
            Assert.Equal(new[] { PreConnectionStatus.Acquired, PreConnectionStatus.Released }, statuses.ToArray());
        }

        [Fact]
        public async Task SimpleMessage_ArrivesUnchangedAtTheListeningApp()
        {
            var sent = new TaskCompletionSource<CoreResult>();
            var received = new TaskCompletionSource<Tuple<string, byte[]>>();
            Sdk.SimpleMessageManager.MessageSent += (messageId, result) => sent.TrySetResult(result);
            Sdk.SimpleMessageManager.MessageReceived += (deviceId, message) => received.TrySetResult(Tuple.Create(deviceId, message));
            // Before init, SendMessage returns McfCoreNotInitialized, even for an id such as
            // "any".
            Assert.Equal(ErrorCode.McfCoreNotInitialized, Sdk.SimpleMessageManager.SendMessage("any", new byte[] { 1 }));
            await InitializeWithCore();
            var myDeviceId = Sdk.GetMyDevice().DeviceId;
            var message = new byte[] { 0, 1, 2, 250, 255 };

            Assert.Equal(ErrorCode.Success, Sdk.SimpleMessageManager.StartMessageListener());
            // For its own address, the core first reports the send. Because the message is within
            // its 1024-byte limit, the core then delivers the message to each listening session of
            // the same app.
            Assert.Equal(ErrorCode.Success, Sdk.SimpleMessageManager.SendMessage(myDeviceId, message));

            Assert.Equal(CoreResult.AllRight, Wait(sent));
            var (deviceId, bytes) = Wait(received);
            Assert.Equal(myDeviceId, deviceId);
            // The payload holds bytes above 127, so a signed or text conversion on the way would
            // make this comparison fail.
            Assert.Equal(message, bytes);
            Assert.Equal(ErrorCode.Success, Sdk.SimpleMessageManager.StopMessageListener());
        }
    }
}
