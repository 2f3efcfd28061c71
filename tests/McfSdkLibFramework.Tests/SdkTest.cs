/*
 * A base for tests that need a real core. It points LocalApplicationData at a temporary folder,
 * runs WindowsMCFCore.exe under mono from the build output of the core project, can install or
 * remove a copy of the core as a package, and cleans up after each test. Tests run one at a time
 * because they share one process name and one data folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using McfSdkLib.Models;
using McfSdkLib.Models.Enums;
using McfSdkLib.Support;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace McfSdkLibFramework.Tests
{
    /// <summary>
    /// A test with its own McfSdk, its files under a temporary LocalApplicationData, and the stand-in core as it starts it.
    /// </summary>
    public abstract class SdkTest : IDisposable
    {
        /// <summary>
        /// This is the Bluetooth MAC the core reports by default, as GetMyDevice expects.
        /// </summary>
        protected const string CoreMac = "00:1A:7D:DA:71:13";
        protected const string PhoneMac = "A4:C3:F0:85:1D:2E";
        protected static readonly ApplicationInfo AppInfo = new ApplicationInfo { Name = "Tests", Version = "1.0.0.0", PackageFamilyName = "McfSdkTests_1" };
        protected static readonly string DataFolder = Path.Combine(Path.GetTempPath(), "McfSdkTests");
        /// <summary>
        /// The path climbs five folders from the test output and reuses the name of the output
        /// folder's parent, so the core comes from the matching folder of its own bin.
        /// </summary>
        private static readonly string CoreFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
            "..", "..", "..", "..", "..", "stubs", "WindowsMCFCore", "bin", new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory).Parent.Name, "net48");

        static SdkTest()
        {
            // On mono, LocalApplicationData follows XDG_DATA_HOME. A static constructor sets it
            // before the first McfSdk is created by the property initializer below.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", DataFolder);
        }

        /// <summary>
        /// xUnit builds a new instance per test, so each test starts with its own McfSdk.
        /// </summary>
        protected McfSdk Sdk { get; private set; } = new McfSdk();

        protected static string PackageFolder => Path.Combine(DataFolder, "Packages", CoreProperties.CoreServicePackageFamilyName);

        protected async Task InitializeWithCore(params string[] settings)
        {
            StartCore(settings);
            Assert.Equal((int)ErrorCode.Success, await Sdk.Initialize(AppId.ContinuityTest, false, AppInfo));
        }

        /// <summary>
        /// Any running core is killed first, so only one ever runs. Settings are joined with spaces
        /// as command-line arguments, so a setting must not contain spaces.
        /// </summary>
        protected static void StartCore(params string[] settings)
        {
            StopCore();
            var up = new ManualResetEventSlim();
            var core = new Process { StartInfo = new ProcessStartInfo("mono", string.Join(" ", new[] { "WindowsMCFCore.exe" }.Concat(settings)))
            {
                WorkingDirectory = CoreFolder,
                UseShellExecute = false,
                RedirectStandardOutput = true
            } };
            // Readiness is detected from the core's output; e.Data is null once the stream closes.
            core.OutputDataReceived += (sender, e) => { if (e.Data?.Contains(" is up") == true) up.Set(); };
            core.Start();
            core.BeginOutputReadLine();
            Assert.True(up.Wait(TimeSpan.FromSeconds(30)), "The stand-in core did not start.");
        }

        protected static void StopCore()
        {
            foreach (var core in Process.GetProcessesByName("WindowsMCFCore"))
            {
                core.Kill();
                core.WaitForExit();
            }
        }

        /// <summary>
        /// The folder is always deleted first so no stale files remain. Installing copies only the
        /// top-level files and skips the one named WindowsMCFCore without an extension.
        /// </summary>
        protected static void InstallCorePackage(bool installed)
        {
            if (Directory.Exists(PackageFolder))
            {
                Directory.Delete(PackageFolder, true);
            }
            if (installed)
            {
                Directory.CreateDirectory(PackageFolder);
                foreach (var file in Directory.GetFiles(CoreFolder).Where(file => Path.GetFileName(file) != "WindowsMCFCore"))
                {
                    File.Copy(file, Path.Combine(PackageFolder, Path.GetFileName(file)));
                }
            }
        }

        protected static T Wait<T>(TaskCompletionSource<T> source)
        {
            // The assertion fails the test after 20 seconds instead of blocking forever on Result.
            Assert.True(source.Task.Wait(TimeSpan.FromSeconds(20)), "The event did not arrive.");
            return source.Task.Result;
        }

        /// <summary>
        /// The previous McfSdk is replaced without being finalized.
        /// </summary>
        protected void NewSdk() => Sdk = new McfSdk();

        public void Dispose()
        {
            // The return code is ignored, since a test may already have finalized the SDK.
            Sdk.Finalize();
            StopCore();
            InstallCorePackage(false);
        }
    }
}
