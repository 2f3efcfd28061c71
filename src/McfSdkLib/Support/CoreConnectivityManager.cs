using System;
using System.Threading.Tasks;
using McfSdkLib.Core;
using McfSdkLib.Logging;
using McfSdkLib.Models;
using McfSdkLib.Models.Enums;

namespace McfSdkLib.Support
{
    public class CoreConnectivityManager
    {
        private readonly object updateLock = new object();

        public static CoreConnectivityManager Instance { get; } = new CoreConnectivityManager();

        /// <summary>
        /// Reads the Core's info into ConnectivityManager.Info: Initialized once the Core runs and this app is initialized on it.
        /// Its version tells CoreCompatibilityChecker which Core APIs there are, the init API among them.
        /// One update at a time: the first call on a new client opens it, and Mono's WCF can't open one from two threads.
        /// </summary>
        public Task<MCFInfo> UpdateMcfInfo(IMcfCore core)
        {
            return Task.Run(() =>
            {
                lock (updateLock)
                {
                    MCFInfo info;
                    try
                    {
                        info = core.GetMCFInfo();
                    }
                    catch (Exception e)
                    {
                        Logger.LogException(e);
                        info = new MCFInfo { Status = McfCoreStatus.Down };
                    }

                    if (Version.TryParse(info.Version, out var version))
                    {
                        CoreCompatibilityChecker.InitializedCoreVersion = version;
                    }
                    if (info.Status == McfCoreStatus.Running && core.IsInitialized)
                    {
                        info.Status = McfCoreStatus.Initialized;
                    }
                    Logger.LogInfo($"Core status: {info.Status}; version: {info.Version}");
                    ConnectivityManager.Instance.Info = info;
                    return info;
                }
            });
        }
    }
}
