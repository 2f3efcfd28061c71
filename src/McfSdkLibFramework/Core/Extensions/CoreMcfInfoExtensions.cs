/*
 * Converts the core service's info record into the SDK's MCFInfo. Its status goes through
 * McfCoreStatusExtensions and the version string is copied as is.
 */
namespace McfSdkLibFramework.Core.Extensions
{
    using McfSdkLib.Models;

    using MCF = McfSdkLibFramework.MCFCoreService;

    internal static class CoreMcfInfoExtensions
    {
        internal static MCFInfo ToSdk(this MCF.MCFInfo info)
        {
            return new MCFInfo
            {
                Status = info.Status.ToSdk(),
                Version = info.Version,
            };
        }
    }
}
