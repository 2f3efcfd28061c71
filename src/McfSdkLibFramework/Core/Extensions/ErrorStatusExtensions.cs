/*
 * Interprets the core service's ErrorStatus for SDK callers: success tests, a loggable string, and
 * conversions to CoreResult and ErrorCode. Success means errorCode equals CoreResult.AllRight.
 */
namespace McfSdkLibFramework.Core.Extensions
{
    using MCF = McfSdkLibFramework.MCFCoreService;
    using SdkCoreResult = McfSdkLib.Models.Enums.CoreResult;
    using SdkCoreErrorCode = McfSdkLib.Models.Enums.ErrorCode;
    using System;
    using McfSdkLib.Context;

    internal static class ErrorStatusExtensions
    {
        internal static bool Succeeded(this MCF.ErrorStatus status)
        {
            return status.errorCode == (int)SdkCoreResult.AllRight;
        }

        internal static bool Failed(this MCF.ErrorStatus status)
        {
            return !status.Succeeded();
        }

        internal static string ToLongString(this MCF.ErrorStatus status)
        {
            return $"{status.errorMessage} ({status.errorCode})";
        }

        /// <summary>
        /// Enum.IsDefined guards the cast, so an error code with no CoreResult member becomes
        /// Invalid rather than an unnamed value.
        /// </summary>
        internal static SdkCoreResult ToCoreResult(this MCF.ErrorStatus status)
        {
            return Enum.IsDefined(typeof(SdkCoreResult), status.errorCode)
                ? (SdkCoreResult)status.errorCode
                : SdkCoreResult.Invalid;
        }

        /// <summary>
        /// Unlike ToCoreResult there is no range check here. A non-success code is cast directly
        /// and keeps its number even if ErrorCode has no member for it.
        /// </summary>
        internal static SdkCoreErrorCode ToErrorCode(this MCF.ErrorStatus status)
        {
            return status.errorCode == (int)SdkCoreResult.AllRight
                ? SdkCoreErrorCode.MCF_RESULT_SUCCESS
                : (SdkCoreErrorCode)status.errorCode;
        }
    }
}
