using System;

namespace McfSdkLib.Support
{
    /// <summary>
    /// How the Core service is installed and launched.
    /// </summary>
    public static class CoreProperties
    {
        public const string CoreServicePackageFamilyName = "Quavilor.ContinuityService_qv7m3k2x1a9pe";
        public const string CoreServiceLauncherName = "com.quavilor.mcfcore.launcher";
        /// <summary>
        /// Queried with Launcher to tell whether the Core package is present when PackageManager
        /// cannot be used.
        /// </summary>
        public static readonly Uri FakeURI = new Uri("quavilor-mcfcore:");
    }
}
