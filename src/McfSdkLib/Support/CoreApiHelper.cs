using System;
using McfSdkLib.Logging;
using McfSdkLib.Models.Enums;

namespace McfSdkLib.Support
{
    public static class CoreApiHelper
    {
        /// <summary>
        /// Runs a call to the Core; an exception becomes FAILED_CORE and is logged.
        /// </summary>
        public static ErrorCode CallCoreApi(Action coreCall, [System.Runtime.CompilerServices.CallerMemberName] string member = "")
        {
            try
            {
                coreCall();
                // The call's own outcome is not inspected. Only a thrown exception yields
                // FAILED_CORE.
                return ErrorCode.Success;
            }
            catch (Exception e)
            {
                // The compiler fills member with the calling method's name, so the log names the
                // Core call that threw.
                Logger.LogException(e, member);
                return ErrorCode.FAILED_CORE;
            }
        }
    }
}
