using System;
using System.Runtime.CompilerServices;
using McfSdkLib.Context;
using McfSdkLib.Core;
using McfSdkLib.Logging;
using McfSdkLib.Models.Enums;
using McfSdkLib.Support;
using McfSdkLib.Utility;

namespace McfSdkLib.Common
{
    /// <summary>
    /// What the SDK's managers share: the Core, the known devices and the checks before each public call.
    /// </summary>
    public abstract class SdkManager
    {
        private readonly CommonValidator commonValidator = new CommonValidator(new UtilityCommonErrors());

        protected GlobalContext Context => GlobalContext.Instance;

        protected IMcfCore Core => GlobalContext.Instance.Core;

        protected ErrorCode CheckPreConditions([CallerMemberName] string member = "", params object[] parameters)
        {
            return commonValidator.CheckPreConditions(member, ConnectivityManager.Instance.Info, parameters);
        }

        /// <summary>
        /// Runs a Core call when the preconditions hold, logging it as McfSdk does.
        /// </summary>
        protected ErrorCode Call(Func<ErrorCode> coreCall, object[] parameters = null, [CallerMemberName] string member = "")
        {
            Logger.LogDebug("[+]", member);
            var result = CheckPreConditions(member, parameters ?? new object[0]);
            if (result.Succeeded())
            {
                result = coreCall();
            }
            Logger.LogInfo($"Result: {result.ToLongString()}", member);
            Logger.LogDebug("[-]", member);
            return result;
        }
    }
}
