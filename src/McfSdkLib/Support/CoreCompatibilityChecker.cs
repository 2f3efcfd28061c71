using System;

namespace McfSdkLib.Support
{
    /// <summary>
    /// Tells which Core APIs the initialized Core has, from the Core version that brought each one.
    /// </summary>
    public static class CoreCompatibilityChecker
    {
        private static readonly Version InitServiceVersion = new Version("1.1.0.0");
        private static readonly Version TryRecoverySessionVersion = new Version("1.2.0.0");
        private static readonly Version InvokeActionVersion = new Version("1.4.0.0");

        /// <summary>
        /// While this is null, every Has check returns false and callers take the older Core API.
        /// </summary>
        public static Version InitializedCoreVersion { get; set; }

        public static bool HasInitService() => Has(InitServiceVersion);

        public static bool HasTryRecoverySession() => Has(TryRecoverySessionVersion);

        public static bool HasInvokeAction() => Has(InvokeActionVersion);

        private static bool Has(Version featureVersion) => InitializedCoreVersion != null && InitializedCoreVersion >= featureVersion;
    }
}
