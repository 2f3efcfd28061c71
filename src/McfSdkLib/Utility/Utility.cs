using McfSdkLib.Models;
using McfSdkLib.Models.Enums;

namespace McfSdkLib.Utility
{
    public static class UtilityEvents
    {
        /// <summary>
        /// Handlers get the Core's init result and, separately, the background permission status.
        /// </summary>
        public delegate void InitCompletedEventHandler(CoreResult result, CoreResult bgPermissionStatus);
        public delegate void AppActionChangedEventHandler(string deviceId, ActionInfo actionInfo);
    }

    /// <summary>
    /// The errors that CommonValidator returns for the SDK's public calls.
    /// </summary>
    public class UtilityCommonErrors
    {
        /// <summary>
        /// Fixed codes, so every validator failure of one kind maps to the same ErrorCode.
        /// </summary>
        public ErrorCode CoreNotInitialized => ErrorCode.McfCoreNotInitialized;
        public ErrorCode NullParameter => ErrorCode.IsNull;
    }
}
