// Stand-in for the Windows app model (not available off Windows): an app package is installed when a folder
// named by its package family name exists under LocalApplicationData/Packages; its app service launches the
// .exe in that folder under mono.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Windows.Management.Deployment
{
    public class PackageManager
    {
        internal static string GetPackageFolder(string packageFamilyName) =>
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Packages", packageFamilyName);

        /// <summary>
        /// The installed packages with this family name: their folders.
        /// </summary>
        public IEnumerable<string> FindPackages(string packageFamilyName) =>
            new[] { GetPackageFolder(packageFamilyName) }.Where(Directory.Exists);
    }
}

namespace Windows.Foundation.Collections
{
    public class ValueSet : Dictionary<string, object>
    {
    }
}

namespace Windows.System
{
    using global::System.Threading.Tasks;
    using Windows.Management.Deployment;

    public enum LaunchQuerySupportType
    {
        Uri,
    }

    public enum LaunchQuerySupportStatus
    {
        Available,
        AppNotInstalled,
        NotSupported,
    }

    public static class Launcher
    {
        public static Task<LaunchQuerySupportStatus> QueryUriSupportAsync(Uri uri, LaunchQuerySupportType type, string packageFamilyName) =>
            Task.FromResult(new PackageManager().FindPackages(packageFamilyName).Any()
                ? LaunchQuerySupportStatus.Available
                : LaunchQuerySupportStatus.AppNotInstalled);
    }
}
