// Stand-in for the Quavilor Continuity core service ("MCF Core", process WindowsMCFCore), which drives Bluetooth
// and Wi-Fi on Windows and can't be had here. It hosts the SDK's IMCFService contract over net.tcp on localhost and
// answers from its settings (App.config, or Name=value arguments), its data file and what the apps told it.
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.Threading;
using McfSdkLibFramework.MCFCoreService;

namespace WindowsMCFCore
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            // Apps find the core by its process name, and under mono a process is named after the runtime:
            // the stand-in runs itself again through a copy of the runtime named WindowsMCFCore.
            if (Path.GetFileName(File.ReadAllText("/proc/self/cmdline").Split('\0')[0]) != "WindowsMCFCore")
            {
                var runtime = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WindowsMCFCore");
                if (!File.Exists(runtime))
                {
                    File.Copy("/proc/self/exe", runtime);
                }
                var arguments = string.Join(" ", new[] { Assembly.GetEntryAssembly().Location }.Concat(args).Select(arg => $"\"{arg}\""));
                var core = Process.Start(new ProcessStartInfo(runtime, arguments) { UseShellExecute = false });
                core.WaitForExit();
                Environment.Exit(core.ExitCode);
            }

            var settings = ConfigurationManager.AppSettings.AllKeys.ToDictionary(key => key, key => ConfigurationManager.AppSettings[key]);
            foreach (var arg in args.Where(arg => arg.Contains("=")))
            {
                settings[arg.Substring(0, arg.IndexOf('='))] = arg.Substring(arg.IndexOf('=') + 1);
            }

            var service = new McfCoreService(settings["BluetoothMac"], settings["Version"], CoreData.Load(settings["DataFile"]));
            var host = new ServiceHost(service);
            host.AddServiceEndpoint(typeof(IMCFService), new NetTcpBinding(SecurityMode.None), settings["Address"]);
            host.Open();
            Console.WriteLine($"WindowsMCFCore {settings["Version"]} is up at {settings["Address"]}");
            new ManualResetEvent(false).WaitOne();
        }
    }
}
