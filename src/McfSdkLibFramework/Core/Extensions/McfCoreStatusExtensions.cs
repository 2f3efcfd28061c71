/*
 * Converts between the core service's MCFStatus and the SDK's McfCoreStatus by plain numeric
 * casts, so the two enums must keep matching underlying values.
 */
namespace McfSdkLibFramework.Core.Extensions
{
    using McfSdkLib.Models.Enums;

    using MCF = MCFCoreService;

    internal static class McfCoreStatusExtensions
    {
        internal static McfCoreStatus ToSdk(this MCF.MCFStatus status)
        {
            return (McfCoreStatus)status;
        }

        internal static MCF.MCFStatus ToCore(this McfCoreStatus status)
        {
            return (MCF.MCFStatus)status;
        }
    }
}
