/*
 * Decides whether an SDK call may reach the Core. It returns the first failure from the
 * UtilityCommonErrors it was given, or Success, and logs the failure under the calling member's
 * name.
 */
using System.Linq;
using McfSdkLib.Logging;
using McfSdkLib.Models;
using McfSdkLib.Models.Enums;
using McfSdkLib.Utility;

namespace McfSdkLib.Common
{
    /// <summary>
    /// Checks what every public call needs: an initialized Core and no null parameter.
    /// </summary>
    public class CommonValidator
    {
        private readonly UtilityCommonErrors errors;

        public CommonValidator(UtilityCommonErrors errors)
        {
            this.errors = errors;
        }

        public ErrorCode CheckPreConditions(string member, MCFInfo info, params object[] parameters)
        {
            // A null info also fails, because null is not Initialized. This check runs first, so
            // when both checks would fail the caller sees CoreNotInitialized.
            if (info?.Status != McfCoreStatus.Initialized)
            {
                Logger.LogError($"Core not initialized ({info?.Status})", member);
                return errors.CoreNotInitialized;
            }

            // A null params array counts as no parameters, and so does an empty one.
            if (parameters != null && parameters.Any(parameter => parameter == null))
            {
                Logger.LogError("A parameter is null", member);
                return errors.NullParameter;
            }

            return ErrorCode.Success;
        }
    }
}
