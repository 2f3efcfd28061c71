/*
 * Declares the contracts for reaching the core service over WCF: a factory that builds a service
 * proxy from a callback context, and a provider that exposes process, session and initialization
 * state alongside lifecycle operations.
 */
using McfSdkLib.Models.Enums;
using McfSdkLibFramework.MCFCoreService;
using System;
using System.ServiceModel;
using System.Threading.Tasks;
using ErrorCode = McfSdkLibFramework.MCFCoreService.ErrorCode;

namespace McfSdkLibFramework.Core
{
    /// <summary>
    /// Returns the proxy together with its ICommunicationObject so callers can both invoke service
    /// operations and close, abort or observe the channel's state.
    /// </summary>
    interface IMcfServiceFactory
    {
        (IMCFService mcfService, ICommunicationObject commObject) CreateMcfService(
            InstanceContext callbackInstance);
    }

    interface IMcfServiceProvider
    {
        McfCoreCallbackHandler McfCoreClientHandler { get; }

        string McfCoreProcessName { get; }
        TimeSpan KeepAliveTimeout { get; }
        bool IsCoreInitialized { get; }

        Task<bool> IsServiceInstalledAsync();
        bool IsServiceRunning();
        bool IsCoreRunning();

        IMCFService GetMcfService();

        /// <summary>
        /// McfFramework를 Initialize 한다. 
        /// </summary>
        /// <param name="appInfo"></param>
        /// <returns></returns>
        Task<McfSdkLib.Models.Enums.ErrorCode> InitializeAsync(AppInfo appInfo);

        bool OpenCoreSession();

        Task StartMcfCoreAsync();

        void Deinitialize();

        bool CanCheckCoreProcess();
        void StartNetworkInfoListener();
        CoreUpdateType EvaluateCoreInstalled();

        void AbortCore();
    }
}
