/*
 * Builds the core service's application record from the SDK's ApplicationInfo. It copies the name,
 * version and package family name, and adds the SDK version the caller passes in.
 */
namespace McfSdkLibFramework.Core.Extensions
{
    using McfSdkLib.Models;

    using System;

    using MCF = MCFCoreService;

    internal static class ApplicationInfoExtensions
    {
        internal static MCF.AppInfo ToCore(this ApplicationInfo info, string mcfSdkVersion)
        {
            return new MCF.AppInfo
            {
                SdkVersion = mcfSdkVersion,
                AppName = info.Name,
                AppVersion = info.Version,
                AppPackageFamilyName = info.PackageFamilyName
            };
        }
    }
}
