// Stand-in for Windows.ApplicationModel.AppService (not available off Windows): the app service of an installed
// package (see Packages.cs) answers the launch message by starting the package's .exe under mono and waiting
// until the program prints that it is up.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Windows.Foundation.Collections;
using Windows.Management.Deployment;

namespace Windows.ApplicationModel.AppService
{
    public enum AppServiceConnectionStatus
    {
        Success,
        AppNotInstalled,
        AppServiceUnavailable,
    }

    public class AppServiceResponse
    {
        public ValueSet Message { get; internal set; }
    }

    public class AppServiceConnection : IDisposable
    {
        private static readonly TimeSpan LaunchTimeout = TimeSpan.FromSeconds(30);
        private const string LaunchMessage = "mcfcore.launch";
        private string packageFolder;

        public string PackageFamilyName { get; set; }

        public string AppServiceName { get; set; }

        /// <summary>
        /// Only checks that the package folder exists and ignores AppServiceName. Windows actually
        /// connects to the named app service and can report further failure statuses.
        /// </summary>
        public Task<AppServiceConnectionStatus> OpenAsync()
        {
            packageFolder = new PackageManager().FindPackages(PackageFamilyName).FirstOrDefault();
            return Task.FromResult(packageFolder == null ? AppServiceConnectionStatus.AppNotInstalled : AppServiceConnectionStatus.Success);
        }

        public async Task<AppServiceResponse> SendMessageAsync(ValueSet message)
        {
            // Any other message gets a fixed "unknown message" reply instead of reaching a
            // service. The response also lacks the Status property that the Windows class
            // provides.
            if (packageFolder == null || !message.Values.Contains(LaunchMessage))
            {
                return new AppServiceResponse { Message = new ValueSet { { "result", "unknown message" } } };
            }

            var program = Directory.GetFiles(packageFolder, "*.exe").First();
            var up = new TaskCompletionSource<string>();
            var process = new Process
            {
                StartInfo = new ProcessStartInfo("mono", $"\"{program}\"")
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    WorkingDirectory = packageFolder
                }
            };
            process.OutputDataReceived += (sender, e) =>
            {
                if (e.Data != null && e.Data.Contains(" is up"))
                {
                    up.TrySetResult(e.Data);
                }
            };
            process.Exited += (sender, e) => up.TrySetResult("exited");
            process.EnableRaisingEvents = true;
            process.Start();
            process.BeginOutputReadLine();

            var answer = await Task.WhenAny(up.Task, Task.Delay(LaunchTimeout)) == up.Task ? up.Task.Result : "timeout";
            return new AppServiceResponse { Message = new ValueSet { { "result", answer } } };
        }

        public void Dispose()
        {
            // Only forgets the folder and leaves the started process running, whereas Windows
            // closes the connection to the service.
            packageFolder = null;
        }
    }
}
