/*
 * Lets the application start and stop the Core's message listener and send byte messages to a
 * device named by device id. It re-raises the Core's sent, received and error events as its own
 * events.
 */
using McfSdkLib.Common;
using McfSdkLib.Core.Events;
using McfSdkLib.Models.Enums;

namespace McfSdkLib.SimpleMessage
{
    public interface ISimpleMessageManager
    {
        event CoreSimpleMessageEvents.MessageSentEventHandler MessageSent;
        event CoreSimpleMessageEvents.MessageReceivedEventHandler MessageReceived;
        event CoreEvents.ErrorOccurredEventHandler ErrorOccurred;

        ErrorCode StartMessageListener();
        ErrorCode StopMessageListener();
        ErrorCode SendMessage(string deviceId, byte[] message);
    }

    public class SimpleMessageManager : SdkManager, ISimpleMessageManager
    {
        public event CoreSimpleMessageEvents.MessageSentEventHandler MessageSent;
        public event CoreSimpleMessageEvents.MessageReceivedEventHandler MessageReceived;
        public event CoreEvents.ErrorOccurredEventHandler ErrorOccurred;

        /// <summary>
        /// The subscriptions are made in the constructor, so events are forwarded from the moment
        /// of creation. Each instance adds its own three handlers to Core.SimpleMessage, so with
        /// two instances alive, both raise every event.
        /// </summary>
        public SimpleMessageManager()
        {
            var simpleMessage = Core.SimpleMessage;
            simpleMessage.MessageSent += (messageId, result) => MessageSent?.Invoke(messageId, result);
            simpleMessage.MessageReceived += (deviceId, message) => MessageReceived?.Invoke(deviceId, message);
            simpleMessage.ErrorOccurred += result => ErrorOccurred?.Invoke(result);
        }

        public ErrorCode StartMessageListener() => Call(() => Core.SimpleMessage.StartMessageListener());

        public ErrorCode StopMessageListener() => Call(() => Core.SimpleMessage.StopMessageListener());

        public ErrorCode SendMessage(string deviceId, byte[] message)
        {
            // Core.SimpleMessage.SendMessage takes the Bluetooth MAC, so the device id is
            // translated first. The MAC and the message bytes also go to Call as its argument
            // list.
            var btMac = Context.DeviceHelper.GetBluetoothMac(deviceId);
            return Call(() => Core.SimpleMessage.SendMessage(btMac, message), new object[] { btMac, message });
        }
    }
}
