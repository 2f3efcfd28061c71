/*
 * Implements simple messaging on top of the core service. Sending and starting or stopping the
 * listener go through CoreApiHelper.CallCoreApi and are tagged with the app ID number from
 * GlobalContext. SetInfo must provide a service provider first; until then core is null and the
 * calls do nothing. Callbacks from the core are relayed to SDK events, and only messages of the
 * simple-message type are passed on.
 */
using McfSdkLib.Context;
using McfSdkLib.Core;
using McfSdkLib.Core.Events;
using McfSdkLib.Models.Enums;
using McfSdkLib.Support;
using McfSdkLibFramework.Core.Extensions;
using McfSdkLibFramework.MCFCoreService;
using SdkErrorCode = McfSdkLib.Models.Enums.ErrorCode;
using CoreSimpleMessageEvents = McfSdkLib.Core.Events.CoreSimpleMessageEvents;
using static McfSdkLib.Logging.Logger;

namespace McfSdkLibFramework.Core
{
    internal class SimpleMessage : ICoreSimpleMessage
    {
        private GlobalContext Context = GlobalContext.Instance;
        /// <summary>
        /// Type tag 0 is both sent with outgoing messages and required of incoming ones in
        /// OnMessageReceived.
        /// </summary>
        private const byte SIMPLE_MESSAGE_TYPE = 0;

        private IMcfServiceProvider serviceProvider;
        /// <summary>
        /// The service is resolved again on every access, so the next call sees whatever the
        /// provider currently returns.
        /// </summary>
        private IMCFService core => serviceProvider?.GetMcfService();

        public event CoreSimpleMessageEvents.MessageSentEventHandler MessageSent;
        public event CoreSimpleMessageEvents.MessageReceivedEventHandler MessageReceived;
        public event CoreEvents.ErrorOccurredEventHandler ErrorOccurred;

        public SdkErrorCode SendMessage(string btMac, byte[] message)
        {
            return CoreApiHelper.CallCoreApi(() =>
            {
                core?.SendMessage(Context.AppIdNumber, btMac, message, SIMPLE_MESSAGE_TYPE);
            });
        }

        public SdkErrorCode StartMessageListener()
        {
            return CoreApiHelper.CallCoreApi(() =>
            {
                core?.StartMessageListener(Context.AppIdNumber);
            });
        }

        public SdkErrorCode StopMessageListener()
        {
            return CoreApiHelper.CallCoreApi(() =>
            {
                core?.StopMessageListener(Context.AppIdNumber);
            });
        }

        internal void SetInfo(IMcfServiceProvider serviceProvider)
        {
            this.serviceProvider = serviceProvider;
        }

        /// <summary>
        /// The errorCode is cast straight to CoreResult here. The error path instead uses
        /// ToCoreResult, which maps unknown codes to Invalid.
        /// </summary>
        internal void OnMessageSent(int messageId, ErrorStatus status)
        {
            MessageSent?.Invoke(messageId, (CoreResult)status.errorCode);
            LogInfo("SimpleMessage sent");
        }

        internal void OnMessageReceived(string deviceId, int messageId, byte[] message)
        {
            // Incoming messages whose messageId is not SIMPLE_MESSAGE_TYPE are ignored, so only
            // those tagged 0 reach MessageReceived.
            if (messageId != SIMPLE_MESSAGE_TYPE)
                return;

            MessageReceived?.Invoke(deviceId, message);
            LogWarn("SimpleMessage received");
        }

        internal void OnSimpleMessageErrorOccured(MCFCoreService.ErrorStatus status)
        {
            ErrorOccurred?.Invoke(status.ToCoreResult());
            LogInfo(status.ToLongString());
        }
    }
}
