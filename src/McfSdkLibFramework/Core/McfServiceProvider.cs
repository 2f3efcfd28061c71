/*
 * Manages this process's connection to the separately installed core service over a duplex WCF
 * channel: it checks whether the core package is installed and running, launches it through an
 * AppService, initializes it and opens a session. GetMcfService is the entry point for most
 * operations. It lazily creates the client through the injected factory, and it recreates or
 * recovers the client when the channel is Faulted or Closed. The mcfClient, mcfCommunication and
 * sessionClient fields are shared state: the initialized flag decides whether a broken channel
 * triggers session recovery or a plain rebuild, and sessionClient records which client instance
 * already holds an open session.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;
using McfSdkLib.Context;
using McfSdkLib.Core;
using McfSdkLib.Logging;
using McfSdkLib.Models;
using McfSdkLib.Models.Enums;
using McfSdkLib.Support;
using McfSdkLibFramework.MCFCoreService;
using Windows.ApplicationModel.AppService;
using Windows.Foundation.Collections;
using Windows.Management.Deployment;
using Windows.System;
using ErrorCode = McfSdkLib.Models.Enums.ErrorCode;

namespace McfSdkLibFramework.Core
{
    internal class McfServiceProvider : IMcfServiceProvider
    {
        private const int OpenSessionTimeout = 20 * 1000;
        private const int MaxRetryRunService = 3;
        private const string CoreMustUpdateVersionText = "1.0.42.0";
        private const string MinFunctionalCoreVersionText = "1.3.6.0";
        /// <summary>
        /// Counts consecutive TimeoutExceptions in IsServiceRunning, and is reset to 0 whenever
        /// that method returns.
        /// </summary>
        private int serviceIsRunningRetryCounter;
        private string initializedCoreVersion;
        private IMcfServiceFactory mcfServiceFactory;
        /// <summary>
        /// Null until CreateMcfService succeeds. It is set back to null by Dispose and by
        /// TryRecoveryFaultedState, so a later GetMcfService builds a new client.
        /// </summary>
        private IMCFService mcfClient;
        /// <summary>
        /// Holds the client whose session was last opened. OpenCoreSession compares it by reference
        /// with mcfClient, so a newly created client always gets its own session.
        /// </summary>
        private IMCFService sessionClient;
        /// <summary>
        /// Channel view of mcfClient. It is kept after Dispose, so its Closed or Faulted state is
        /// what GetMcfService inspects on the next call.
        /// </summary>
        private ICommunicationObject mcfCommunication;
        private readonly Version MinFunctionalCoreVersion = new Version(MinFunctionalCoreVersionText);

        /// <summary>
        /// Uses the default factory. The other constructor lets a different factory be supplied.
        /// </summary>
        internal McfServiceProvider() : this(new McfServiceFactory())
        {
        }

        internal McfServiceProvider(IMcfServiceFactory mcfServiceFactory)
        {
            this.mcfServiceFactory = mcfServiceFactory;

            // Create callback handler service for the Core.
            McfCoreClientHandler = new McfCoreCallbackHandler();
            IsCoreInitialized = false;
        }

        public McfCoreCallbackHandler McfCoreClientHandler { get; private set; }

        public string McfCoreProcessName => "WindowsMCFCore";

        public TimeSpan KeepAliveTimeout => TimeSpan.FromSeconds(30);

        public bool IsCoreInitialized { get; private set; }

        public Task<bool> IsServiceInstalledAsync()
        {
            try
            {
                // Queries PackageManager first. If the caller lacks the rights for that query,
                // both catch branches fall back to the URI-support probe.
                return Task.FromResult(IsPackagePresent(CoreProperties.CoreServicePackageFamilyName));
            }
            catch (UnauthorizedAccessException)
            {
                return IsAppInstalledAsync(CoreProperties.CoreServicePackageFamilyName);
            }
            catch (Exception ex)
            {
                Logger.LogWarn($"Unable to use PackageManager (ACCESS_DENIED). Fallback to check for URI");
                Logger.LogException(ex);
                return IsAppInstalledAsync(CoreProperties.CoreServicePackageFamilyName);
            }
        }

        public bool IsServiceRunning()
        {
            // Ends the timeout retries: three timeouts in a row raise the counter to 3, so the
            // fourth recursive call resets it and reports not running.
            if (serviceIsRunningRetryCounter == MaxRetryRunService)
            {
                serviceIsRunningRetryCounter = 0;
                return false;
            }

            try
            {
                // Ensures a client exists, recreating it if the channel is broken, before version
                // is queried.
                GetMcfService();
                
                var version = mcfClient?.GetVersion();
                serviceIsRunningRetryCounter = 0;
                // Running means the core answered GetVersion with a non-empty string. A null
                // client yields null and so false.
                return !string.IsNullOrEmpty(version);
            }
            catch (TimeoutException e)
            {
                // Core is running but sometimes the first communication throws timeout exception.
                Logger.LogException(e);
                serviceIsRunningRetryCounter++;
                // Retries through recursion. The counter persists across calls, so at most three
                // GetVersion timeouts occur before the call gives up.
                return IsServiceRunning();
            }
            catch (Exception e)
            {
                Logger.LogException(e);
                serviceIsRunningRetryCounter = 0;
                return false;
            }
        }

        /// <summary>
        ///     Check if Core was started and belongs to the same session.
        /// </summary>
        public bool IsCoreRunning()
        {
            // Several core processes may exist, for example one per logged-on user. Only one in
            // the caller's session counts.
            var result = Process.GetProcessesByName(McfCoreProcessName);
            using (var process = Process.GetCurrentProcess())
            {
                var currentSessionId = process.SessionId;
                var isRunning = result.FirstOrDefault(p => p.SessionId == currentSessionId) != null;
                // Disposes every Process object returned, including the ones that did not match,
                // after the check has been made.
                Array.ForEach(result, p => p.Dispose());
                return isRunning;
            }
        }

        internal bool IsSystemApplication()
        {
            // AppService launches are refused when this returns true; see StartMcfCoreAsync.
            using (var currentWindowsIdentity = System.Security.Principal.WindowsIdentity.GetCurrent())
            {
                return currentWindowsIdentity.IsSystem;
            }
        }

        public IMCFService GetMcfService()
        {
            Logger.LogWarn($"Communication State with MCF Client: {mcfCommunication?.State}");
            // A null channel, meaning no client has been created yet, skips this block and goes
            // straight to creation.
            if (mcfCommunication?.State == CommunicationState.Faulted ||
                mcfCommunication?.State == CommunicationState.Closed)
            {
                // After a successful InitializeAsync, a broken channel is recovered: the session
                // is reopened and discovery is restarted, instead of the client simply being
                // dropped.
                if (IsCoreInitialized)
                {
                    Logger.LogError($"Bad Core service client state: {mcfCommunication?.State}; try to recovery it.");
                    TryRecoveryFaultedState();
                    // Returns the client that was rebuilt synchronously. The session reopening and
                    // the discovery restart continue asynchronously, so they may not have finished
                    // yet.
                    return mcfClient;
                }

                Logger.LogError("Bad Core service client state: Closed; disposing and recreating it.");
                // Not initialized: clears the client so CreateMcfService below builds a fresh one.
                Dispose();
            }
            // Does nothing when a client already exists, so a healthy channel is reused.
            CreateMcfService();
            return mcfClient;
        }

        internal Task TryRecoveryFaultedState()
        {
            Task task = null;
            try
            {
                AbortCore();
                // Abort alone leaves the field set, and CreateMcfService would then do nothing.
                // Clearing it forces a new client.
                mcfClient = null;
                // Passes false so no session is opened here. The session is handled in
                // TryRecoverySession only after UpdateMcfInfo, and discovery runs after that.
                if (CreateMcfService(false))
                {
                    // The continuations run whether or not the previous step faulted, because
                    // ContinueWith is used without options.
                    task = CoreConnectivityManager.Instance.UpdateMcfInfo(GlobalContext.Instance.Core)
                        .ContinueWith(_ =>
                        {
                            TryRecoverySession();
                        })
                        .ContinueWith(_ =>
                        {
                            StartDiscovery();
                        });
                }
            }
            catch (Exception e)
            {
                Logger.LogError($"Failed to try recovery session.");
                Logger.LogException(e);
            }
            // Null when client creation failed or threw, so callers may receive no task.
            return task;
        }

        private void StartDiscovery()
        {
            
            var discovery = GlobalContext.Instance.Core.Discovery as Discovery;
            Logger.LogWarn($"Discovery is running: {discovery?.IsRunning ?? false}");
            // Only restarts a discovery that was already marked running before the channel broke.
            if (discovery != null && discovery.IsRunning)
            {
                Logger.LogWarn("Starting discovery after TryRecoverySession");
                var startDiscoveryResult = discovery.StartDiscovery();
                Logger.LogWarn("Start Discovery result: " + startDiscoveryResult.ToLongString());
            }
        }

        private void TryRecoverySession()
        {
            bool sessionOpenSuccess = false;
            // Older cores lack TryRecoverySession, so sessionOpenSuccess stays false and a fresh
            // session is opened instead.
            if (CoreCompatibilityChecker.HasTryRecoverySession())
            {
                try
                {
                    sessionOpenSuccess = mcfClient.TryRecoverySession(GlobalContext.Instance.AppIdNumber);
                }
                catch (Exception)
                {
                    Logger.LogError("Couldn't TryRecoverySession");
                    // A thrown recovery call returns at once, so no new session is opened and no
                    // notification is sent.
                    return;
                }
                Logger.LogWarn($"Core TryRecoverySession Result: {sessionOpenSuccess}");
            }

            if (!sessionOpenSuccess)
            {
                OpenCoreSession();
                // Sent after the OpenCoreSession attempt whether that attempt succeeded or not.
                ConnectivityManager.Instance.NotifyCoreIsUp();
            }
        }
        internal async Task<ErrorCode> InitializeAsync() => await InitializeAsync(new AppInfo());

        public async Task<ErrorCode> InitializeAsync(AppInfo appInfo)
        {
            // Creates the client if needed. Init calls below go through CoreApiHelper, so
            // exceptions there come back as a failed result.
            GetMcfService();

            var result = CoreApiHelper.CallCoreApi(() =>
            {
                // Newer cores accept the full AppInfo via InitService; older ones get only the SDK
                // and app versions via Init.
                if (CoreCompatibilityChecker.HasInitService())
                {
                    Logger.LogDebug("Call Core InitService API");
                    mcfClient.InitService(GlobalContext.Instance.AppIdNumber, appInfo);
                    return;
                }
                
                Logger.LogDebug("Call Core Init API");
                mcfClient.Init(GlobalContext.Instance.AppIdNumber, appInfo.SdkVersion, appInfo.AppVersion);
            });

            
            if (result.Failed())
            {
                Logger.LogError($"Failed to initialize {result.ToLongString()}");
                return ErrorCode.FAILED_CORE;
            }

            // The core reports the completion of initialization through the callback handler, not
            // through the Init call itself, so this waits for up to one minute.
            var resultOnInitComplete = await WaitOnInitCompleteAsync();

            if (resultOnInitComplete.Failed())
            {
                Logger.LogError("Failed OnInitComplete " + resultOnInitComplete.ToLongString());
                return resultOnInitComplete;
            }

            OpenCoreSession();
            // Marked initialized even if OpenCoreSession returned false, which means later channel
            // failures go down the recovery path.
            IsCoreInitialized = true;
            initializedCoreVersion = mcfClient?.GetVersion();
            if (initializedCoreVersion != null)
            {
                // Lets CoreCompatibilityChecker answer feature questions such as HasInitService
                // and HasTryRecoverySession for this core version.
                CoreCompatibilityChecker.InitializedCoreVersion = new Version(initializedCoreVersion);
            }
            Logger.LogWarn($"Core version: {initializedCoreVersion}");
            return ErrorCode.NO_ERROR;
        }

        public bool OpenCoreSession()
        {
            if (mcfClient == null)
            {
                Logger.LogError("MCF Service client is null");
                return false;
            }

            try
            {
                var sessionOpenSuccess = false;
                // The session belongs to the client instance, so a reused client needs no second
                // OpenSession call.
                if (sessionClient == mcfClient)
                {
                    Logger.LogWarn("MCF Service client session already opened!");
                    return true;
                }

                var taskOpenSession = Task.Run(() =>
                    sessionOpenSuccess = mcfClient.OpenSession(GlobalContext.Instance.AppIdNumber));

                // With OpenSessionTimeout at 20 * 1000, the delay is 20 seconds.
                var taskTimeout = Task.Delay(OpenSessionTimeout);
                
                Task.WaitAny(taskTimeout, taskOpenSession);

                // Tested before the result is read, so if both tasks have finished by this point,
                // the attempt is reported as a timeout. The OpenSession task is not cancelled and
                // may still finish later.
                if (taskTimeout.IsCompleted)
                {
                    Logger.LogError("Open Core Session failed due to timeout");
                    return false;
                }

                if (!sessionOpenSuccess)
                {
                    Logger.LogError("Core's OpenSession failed!");
                    return false;
                }
            }
            catch (Exception e)
            {
                Logger.LogError("Core's OpenSession failed!");
                Logger.LogException(e);
                return false;
            }

            // Recorded only on success, so a failed attempt is retried on the next call.
            sessionClient = mcfClient;
            Logger.LogInfo("Core's Session Opened!");
            return true;
        }

        /// <summary>
        ///     Start the MCF Core, Windows Service.
        /// </summary>
        public async Task StartMcfCoreAsync()
        {
            AppServiceConnection connection = new AppServiceConnection
            {
                PackageFamilyName = CoreProperties.CoreServicePackageFamilyName,
                AppServiceName = CoreProperties.CoreServiceLauncherName
            };
            try
            {
                // May take several GetVersion attempts; see the retry logic in IsServiceRunning.
                if (IsServiceRunning())
                {
                    Logger.LogWarn("Could not start. The Core is already running.");
                    return;
                }

                if (IsSystemApplication())
                {
                    Logger.LogError("Could not start AppService from a SYSTEM application.");
                    return;
                }
                
                // The launcher expects this key and value pair. Its reply is only logged.
                var message = new ValueSet
                {
                    {"key.mcfcore.launch", "mcfcore.launch"}
                };

                AppServiceConnectionStatus status = await connection.OpenAsync();
                if (status == AppServiceConnectionStatus.Success)
                {
                    AppServiceResponse response = await connection.SendMessageAsync(message);
                    Logger.LogInfo($"AppService Connected. Response : {response.Message?.Values?.FirstOrDefault()}");
                }
                else
                {
                    Logger.LogError("AppService not connected");
                }
            }
            catch (Exception e)
            {
                Logger.LogException(e);
            }
            finally
            {
                // Always disposes the connection, including on the early returns above.
                connection.Dispose();
            }
        }

        public void Deinitialize()
        {
            Logger.LogDebug("Call Core DeInitService API");
            CoreApiHelper.CallCoreApi(() =>
            {
                // Skipped when no client exists. The call goes through CoreApiHelper, so Dispose
                // below still runs if DeInitService throws.
                mcfClient?.DeInitService(GlobalContext.Instance.AppIdNumber);
            });
            Dispose();
        }

        public void AbortCore()
        {
            // Abort, unlike Close, does not wait for pending calls and does not throw on a faulted
            // channel.
            mcfCommunication?.Abort();
        }

        private void Dispose()
        {
            try
            {
                // Cleared first, so a later broken channel leads to a rebuild instead of session
                // recovery.
                IsCoreInitialized = false;
                Logger.LogInfo($"Destroying Core service client: {mcfClient?.GetHashCode()}");
                AbortCore();
            }
            catch (Exception e)
            {
                Logger.LogException(e);
            }

            Logger.LogInfo("Destroyed Core service client.");
            // Runs even when aborting failed. mcfCommunication and sessionClient are left as they
            // are.
            mcfClient = null;
        }

        private bool IsPackagePresent(string packageName)
        {
            return new PackageManager().FindPackages(packageName).Any();
        }

        private async Task<bool> IsAppInstalledAsync(string packageName)
        {
            try
            {
                // Fallback used when PackageManager cannot be queried. It probes the probe URI
                // against the package family name.
                var queryUriSupport =
                    await Launcher.QueryUriSupportAsync(CoreProperties.FakeURI, LaunchQuerySupportType.Uri, packageName);

                switch (queryUriSupport)
                {
                    // Both Available and NotSupported count as installed. Every other status, and
                    // any exception, yields false.
                    case LaunchQuerySupportStatus.Available:
                    case LaunchQuerySupportStatus.NotSupported:
                        return true;
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);
            }

            return false;
        }

        private bool CreateMcfService(bool canOpenCoreSession = true)
        {
            // Returns false both for "already exists" and for real failures, so callers like
            // TryRecoveryFaultedState clear the field first.
            if (mcfClient != null)
            {
                return false;
            }

            Logger.LogInfo("Creating Core service client.");

            try
            {
                var instanceContext = new InstanceContext(McfCoreClientHandler);

                // These locals shadow the fields and are copied to them just below. The fields are
                // set even when the factory returns a null client.
                var (mcfClient, mcfCommunication) = mcfServiceFactory.CreateMcfService(instanceContext);

                this.mcfClient = mcfClient;
                this.mcfCommunication = mcfCommunication;

                if (mcfClient == null)
                {
                    Logger.LogError("Could not create Core service client!");
                    return false;
                }

                Logger.LogInfo($"Core service client created: {mcfClient.GetHashCode()}");
                
                // Only after initialization does a new client need its own session; the first
                // session is opened by InitializeAsync.
                if (IsCoreInitialized && canOpenCoreSession)
                {
                    OpenCoreSession();
                    Logger.LogWarn($"Core version: {mcfClient.GetVersion()}");
                }

                return true;
            }
            catch (Exception e)
            {
                Logger.LogException(e);
            }

            Logger.LogError("Could not create Core service client!");
            return false;
        }

        private async Task<ErrorCode> WaitOnInitCompleteAsync()
        {
            var timeout = TimeSpan.FromMinutes(1);
            var resultInit = await McfCoreClientHandler.GetInitResultAsync(timeout);
            // Failed, or no result within the timeout, are both mapped to FAILED_CORE.
            if (!resultInit)
            {
                Logger.LogError("Error: " + ErrorCode.FAILED_CORE.ToLongString() +
                                "). Initialization failed by Core");
                return ErrorCode.FAILED_CORE;
            }

            return ErrorCode.NO_ERROR;
        }

        public bool CanCheckCoreProcess() => true;

        public void StartNetworkInfoListener()
        {
            Logger.LogDebug("[+]");
            try
            {
                // Any exception, including the one thrown when mcfClient is null, is logged and
                // swallowed.
                mcfClient.StartNetworkInfoListener(GlobalContext.Instance.AppIdNumber);
            }
            catch (Exception e)
            {
                Logger.LogException(e);
            }
            Logger.LogDebug("[-]");
        }

        public CoreUpdateType EvaluateCoreInstalled()
        {
            GetMcfService();
            string coreVersion;
            try
            {
                coreVersion = mcfClient?.GetVersion() ?? CoreMustUpdateVersionText;
            }
            catch (Exception e)
            {
                Logger.LogException(e);
                return CoreUpdateType.MUST_INSTALL;
            }
            var installedVersion = new Version(coreVersion);

            if (installedVersion < MinFunctionalCoreVersion)
            {
                return CoreUpdateType.SHOULD_INSTALL;
            }

            return CoreUpdateType.NO_NEED;
        }
    }
}
