/*
 * Translates between the SDK's disconnect error codes and the core service's DisconnectReason
 * values, in both directions. The four specific reasons map one to one, and everything else
 * collapses to a single catch-all on each side.
 */
using McfSdkLib.Models.Enums;
using MCF = McfSdkLibFramework.MCFCoreService;

namespace McfSdkLibFramework.Core.Extensions
{
    internal static class DisconnectReasonExtensions
    {
        /// <summary>
        /// Any ErrorCode that is not a specific disconnect reason, success codes included, becomes
        /// UNKNOWN. The round trip is therefore lossy: UNKNOWN comes back as
        /// MCF_RESULT_DISCONNECTED, not as the original code.
        /// </summary>
        internal static MCF.DisconnectReason ToCore(this ErrorCode error)
        {
            switch (error)
            {
                case ErrorCode.DISCONNECTED_BY_APP:
                    return MCF.DisconnectReason.DISCONNECTED_BY_APP;
                case ErrorCode.DISCONNECTED_BY_REMOTE_PEER:
                    return MCF.DisconnectReason.DISCONNECTED_BY_REMOTE_PEER;
                case ErrorCode.DISCONNECTED_BY_NETWORK_ERROR:
                    return MCF.DisconnectReason.DISCONNECTED_BY_NETWORK_ERROR;
                case ErrorCode.DISCONNECTED_NOT_SUPPORTED:
                    return MCF.DisconnectReason.NOT_SUPPORTED;
                case ErrorCode.MCF_RESULT_DISCONNECTED:
                default:
                    return MCF.DisconnectReason.UNKNOWN;
            }
        }

        public static ErrorCode ToErrorCode(this MCF.DisconnectReason disconnectReason)
        {
            switch (disconnectReason)
            {
                case MCF.DisconnectReason.DISCONNECTED_BY_APP:
                    return ErrorCode.DISCONNECTED_BY_APP;
                case MCF.DisconnectReason.DISCONNECTED_BY_REMOTE_PEER:
                    return ErrorCode.DISCONNECTED_BY_REMOTE_PEER;
                case MCF.DisconnectReason.DISCONNECTED_BY_NETWORK_ERROR:
                    return ErrorCode.DISCONNECTED_BY_NETWORK_ERROR;
                case MCF.DisconnectReason.NOT_SUPPORTED:
                    return ErrorCode.DISCONNECTED_NOT_SUPPORTED;
                // A numeric reason from the core with no named member also lands here instead of
                // throwing.
                case MCF.DisconnectReason.UNKNOWN:
                default:
                    return ErrorCode.MCF_RESULT_DISCONNECTED;
            }
        }
    }
}
