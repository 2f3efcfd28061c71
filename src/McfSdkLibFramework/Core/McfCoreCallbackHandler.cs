/*
 * Receives callbacks from the Core service over WCF, converts service-layer types into SDK types,
 * and forwards each event to whichever of the core, discovery, simple-message or session listeners
 * handles it. SetCallbackListeners supplies those listeners; until it runs, every forward goes
 * through a null-conditional call and is silently dropped. Initialization is a handshake:
 * OnInitComplete records the result and releases a semaphore, and GetInitResultAsync waits on it
 * and consumes the result once. Failed results from many callbacks are also passed through
 * NotifyCoreResult to core.OnErrorOccurred. The CallbackBehavior attribute allows callbacks to run
 * concurrently on several threads without a synchronization context.
 */
using System;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using McfSdkLib.Context;
using McfSdkLib.Logging;
using McfSdkLib.Models;
using McfSdkLib.Models.Configuration;
using McfSdkLib.Models.Connection;
using McfSdkLib.Models.Enums;
using McfSdkLib.Models.Policy;
using McfSdkLib.Support;
using McfSdkLibFramework.Core.Extensions;
using McfSdkLibFramework.MCFCoreService;
using ActionInfo = McfSdkLib.Models.ActionInfo;
using AppId = McfSdkLib.Models.Enums.AppId;
using ConnectionInfo = McfSdkLibFramework.MCFCoreService.ConnectionInfo;
using ContinuityNetworkPolicy = McfSdkLibFramework.MCFCoreService.ContinuityNetworkPolicy;
using ContinuityWifiInfo = McfSdkLibFramework.MCFCoreService.ContinuityWifiInfo;
using Device = McfSdkLibFramework.MCFCoreService.Device;
using DisconnectReason = McfSdkLibFramework.MCFCoreService.DisconnectReason;
using ErrorCode = McfSdkLib.Models.Enums.ErrorCode;
using ErrorStatus = McfSdkLibFramework.MCFCoreService.ErrorStatus;
using Exception = System.Exception;
using NetworkRole = McfSdkLibFramework.MCFCoreService.NetworkRole;
using Policy = McfSdkLib.Models.Policy;
using WifiNetworkInterface = McfSdkLibFramework.MCFCoreService.WifiNetworkInterface;

namespace McfSdkLibFramework.Core
{
  /// <summary>
  ///   Callback handler for MCF Core.
  ///   Just handle safe callback on multithread environment.
  ///   Core immediately invokes one of the event methods below after service layer receives the callback.
  /// </summary>
  [CallbackBehavior(UseSynchronizationContext = false, ConcurrencyMode = ConcurrencyMode.Multiple)]
  internal class McfCoreCallbackHandler : IMCFServiceCallback
  {
    /// <summary>
    /// Event targets; all stay null until SetCallbackListeners is called, and each forward below
    /// checks them with ?. so events arriving earlier are lost.
    /// </summary>
    private McfCore core;
    private Discovery discovery;
    private SimpleMessage simpleMessage;
    private Session session;
    /// <summary>
    /// Set by OnInitComplete and cleared by GetInitResultAsync, so each init result is read only
    /// once.
    /// </summary>
    private bool isInitCompleted;
    private bool initResult;
    private readonly GlobalContext Context = GlobalContext.Instance;
    /// <summary>
    /// Starts at zero with a maximum of one, so WaitAsync blocks until OnInitComplete calls
    /// Release.
    /// </summary>
    private readonly SemaphoreSlim InitSemaphore = new SemaphoreSlim(0, 1);

    /// <summary>
    /// Returns true only when OnInitComplete arrived and reported success; a timeout yields false.
    /// </summary>
    internal async Task<bool> GetInitResultAsync(TimeSpan timeout)
    {
      // Fast path for when the callback already ran before this call.
      if (isInitCompleted)
      {
        Logger.LogDebug("OnInitCompleted ran completely before this method, clear Semaphore state.");
        // The Release from OnInitComplete has not been consumed yet; taking it returns the count
        // to zero so a later wait does not pass at once on a stale release.
        if (InitSemaphore.CurrentCount > 0)
        {
          InitSemaphore.Wait();
        }

        isInitCompleted = false;
        return initResult;
      }

      Logger.LogDebug("Waiting for OnInitCompleted...");
      // The bool that WaitAsync returns on timeout is ignored; the flag below decides the outcome
      // instead.
      await InitSemaphore.WaitAsync(timeout);

      if (!isInitCompleted)
      {
        Logger.LogWarn("Could not receive the OnInitCompleted event.");
      }

      // Example: on a timeout, isInitCompleted is false, so the result is false even if initResult
      // still holds true from an earlier init.
      var result = isInitCompleted && initResult;
      isInitCompleted = false;
      return result;
    }

    internal void SetCallbackListeners(McfCore core, Discovery discovery, SimpleMessage simpleMessage, Session session)
    {
      this.core = core;
      this.discovery = discovery;
      this.simpleMessage = simpleMessage;
      this.session = session;
    }

    public void OnInitComplete(int appId, ErrorStatus status, int bgPermissionStatus)
    {
      // Both fields are written before Release so the thread woken in GetInitResultAsync reads the
      // new values.
      initResult = status.Succeeded();
      isInitCompleted = true;

      // This makes thread which is in 'InitAsync()' go from waiting state to running state.
      InitSemaphore.Release();

      // Core receives both results here; NotifyCoreResult then reports any failure again through
      // OnErrorOccurred.
      core?.OnInitCompleted(status.ToCoreResult(), (CoreResult)bgPermissionStatus);
      NotifyCoreResult(status.ToCoreResult());
      NotifyCoreResult((CoreResult)bgPermissionStatus);
    }

    public void PingClient()
    {
      Logger.LogInfo(nameof(PingClient) + "()");
    }

    public void OnBluetoothStateUpdate(int appId, int state)
    {
      Logger.LogInfo($"{nameof(OnBluetoothStateUpdate)}(): state = {state}");
    }

    public void OnPreConnectionStatusChanged(int appId, PreConnectionInfo connectionInfo)
    {
      // The casts assume the numeric values of the service enums match the SDK enums.
      session?.OnPreConnectionStatusChanged(
        appId,
        connectionInfo.deviceBtMac,
        (Policy.NetworkType)connectionInfo.networkType,
        (McfSdkLib.Models.Connection.PreConnectionStatus)connectionInfo.status);
    }

    public void OnConnectionReceived(int appId, string btMac, string ip, int port)
    {
      // Only logs; incoming guest connections are not forwarded to any listener.
      Logger.LogError("Core version doesn't support PC as Guest.");
    }

    public void OnConnectionRequestReceived(int appId, Device device, ContinuityNetworkPolicy continuityNetworkPolicy)
    {
      Logger.LogInfo("Core " + nameof(OnConnectionRequestReceived) + " from " + StringMasker.MaskMacAddress(device.mBtMac));

      var sdkDevice = device.ToSdk();
      // The device is registered in DeviceHelper before the session is notified, so the session
      // handler can look it up by DeviceId.
      GlobalContext.Instance.DeviceHelper.AddOrUpdate(sdkDevice.DeviceId, sdkDevice);

      var sdkContinuityNetworkPolicy = continuityNetworkPolicy.ToSdk();
      session?.OnConnectionRequestReceived(sdkDevice, sdkContinuityNetworkPolicy);
    }

    [Obsolete("OnRequestConnect is deprecated. Only available for backward Core API calling.")]
    public void OnRequestConnect(int appId, string btMac, string ip, int port, byte[] sessionKey, ErrorStatus status,
      NetworkRole networkRole, WifiNetworkInterface selectedWifiInterface)
    {
      // The legacy argument list is packed into a ConnectionInfo so it follows the same path as
      // the newer callback; LocalIP is left unset.
      OnRequestConnectionCompleted(appId,
        new ConnectionInfo {DeviceBtMac = btMac, IP = ip, Port = port, SessionKey = sessionKey,
          Status = status, NetworkRole = (int) networkRole, SelectedWifiInterface = (int) selectedWifiInterface});
    }

    [Obsolete("OnResponseConnect is deprecated. Only available for backward Core API calling.")]
    public void OnResponseConnect(int appId, string btMac, string ip, int port, byte[] sessionKey,
      ErrorStatus errorStatus, NetworkRole networkRole, WifiNetworkInterface selectedWifiInterface)
    {
      OnResponseConnectionCompleted(appId,
        new ConnectionInfo {DeviceBtMac = btMac, IP = ip, Port = port, SessionKey = sessionKey,
          Status = errorStatus, NetworkRole = (int) networkRole, SelectedWifiInterface = (int) selectedWifiInterface});
    }

    public void OnRequestConnectionCompleted(int appId, ConnectionInfo connectionInfo)
    {
      // Exceptions from conversion or the session are logged and swallowed, so they are not raised
      // back into the service callback.
      try
      {
        Logger.LogInfo("Core " + nameof(OnRequestConnectionCompleted) + " from " + StringMasker.MaskMacAddress(connectionInfo.DeviceBtMac) + ", " +
                       $"Remote IP: {StringMasker.MaskIpAddress(connectionInfo.IP)}, Port: {connectionInfo.Port}, " +
                       "Local IP: " + StringMasker.MaskIpAddress(connectionInfo.LocalIP) + ", " +
                       $"Network role: {connectionInfo.NetworkRole}, Network interface: {connectionInfo.SelectedWifiInterface}, " +
                       "Result: " + connectionInfo.Status.ToLongString());

        var sdkConnectionResult = connectionInfo.ToSdk();
        // The device ID is derived from the Bluetooth MAC, the same derivation the other callbacks
        // use, so IDs match across events.
        var deviceId = new MacAddress(connectionInfo.DeviceBtMac).ToDeviceId();

        session?.OnRequestConnectionCompleted(deviceId, connectionInfo.SessionKey, sdkConnectionResult);
      }
      catch (Exception ex)
      {
        Logger.LogException(ex);
      }
    }

    public void OnResponseConnectionCompleted(int appId, ConnectionInfo connectionInfo)
    {
      Logger.LogInfo(
        $"Core {nameof(OnResponseConnectionCompleted)} from " +
        $"{StringMasker.MaskMacAddress(connectionInfo.DeviceBtMac)}, " +
        $"IP: {StringMasker.MaskIpAddress(connectionInfo.IP)}, " +
        $"Port: {connectionInfo.Port}, " +
        $"Network role: {connectionInfo.NetworkRole}, " +
        $"Network interface: {connectionInfo.SelectedWifiInterface}, " +
        $"Result: {connectionInfo.Status.ToLongString()}");

      try
      {
        // Only the conversion and session call are guarded; the log line above sits outside the
        // try.
        var deviceId = new MacAddress(connectionInfo.DeviceBtMac).ToDeviceId();

        var sdkResult = connectionInfo.ToSdk();

        session?.OnResponseConnectionCompletedReceived(deviceId, connectionInfo.SessionKey, sdkResult);
      }
      catch (Exception ex)
      {
        Logger.LogException(ex);
      }
    }

    public void OnSessionStatusChanged(int appId, int status)
    {
      Logger.LogInfo($"Session Status changed for app: {appId}, status: {status}");
    }

    public void OnDeviceDisconnected(int appId, string btMac, int reason)
    {
      // The MAC is converted first so the log line and the session receive the same masked
      // identifier.
      var deviceId = new MacAddress(btMac).ToDeviceId();
      Logger.LogWarn($"DeviceId: {StringMasker.MaskDeviceId(deviceId)}, reason: {(DisconnectReason)reason}");

      // The raw integer reason is cast to the service DisconnectReason and then mapped to an SDK
      // ErrorCode.
      var errorCode = ((DisconnectReason)reason).ToErrorCode();
      session?.OnDeviceDisconnected(deviceId, errorCode);
    }

    public void OnErrorOccured(ErrorStatus errorStatus)
    {
      Logger.LogError("Core error occured: " + errorStatus.ToLongString());

      // The session sees every core error, while core is notified only if the converted result
      // counts as failed.
      session?.OnSessionErrorOccurred(errorStatus.ToCoreResult());
      NotifyCoreResult(errorStatus.ToCoreResult());
    }

    public void OnWifiInfoUpdated(ContinuityWifiInfo[] continuityWifiInfos)
    {
      // Each Wi-Fi entry is converted to its SDK form before the whole array is handed to core.
      core?.OnWifiInfoUpdated(continuityWifiInfos.Select(info => info.ToSdk()).ToArray());
    }

    public void OnDiscoveryStatusChanged(int appId, ErrorStatus status, int bgPermissionStatus)
    {
      // Discovery receives both the status and the background-permission result, and each one is
      // checked separately for failure.
      discovery?.OnDiscoveryStatusChanged(status.ToCoreResult(), (CoreResult)bgPermissionStatus);
      NotifyCoreResult(status.ToCoreResult());
      NotifyCoreResult((CoreResult)bgPermissionStatus);
    }

    public void OnDeviceChanged(int appid)
    {
      // Logs the AppId from GlobalContext, not the appid argument.
      Logger.LogInfo($"appId = {Context.AppId}");
      discovery?.OnDeviceChanged();
    }

    public void OnAdvertisementStatusChanged(int appid, ErrorStatus errorStatus)
    {
      discovery?.OnAdvertisementStatusChanged(errorStatus.ToCoreResult());
      NotifyCoreResult(errorStatus.ToCoreResult());
    }

    public void OnDiscoveryErrorOccured(ErrorStatus errorStatus)
    {
      discovery?.OnErrorOccurred(errorStatus.ToCoreResult());
      NotifyCoreResult(errorStatus.ToCoreResult());
    }

    public void OnApStatus(int appId, string btMac, int status, int apStatus)
    {
      // A status of zero counts as success; any other value is failure.
      var success = status == 0;
      // True only for ApStatus.ConnectedToSameAp; every other AP state gives false.
      var isSameWifiAp = ((ApStatus)apStatus).Equals(ApStatus.ConnectedToSameAp);
      var deviceId = new MacAddress(btMac).ToDeviceId();

      Logger.LogInfo($"appId = {appId}; btMac = {StringMasker.MaskMacAddress(btMac)}; success = {success}; isSameWifiAp = {isSameWifiAp}");

      discovery?.OnApStatus(deviceId, success, isSameWifiAp);
    }

    public void OnCheckVersionResult(int appId, string btMac, long appVersionCode, long coreVersionCode)
    {
      var deviceId = new MacAddress(btMac).ToDeviceId();
      discovery?.OnCheckVersionResult(deviceId, appVersionCode, coreVersionCode);
    }

    public void OnMessageSent(int appId, int messageId, ErrorStatus errorStatus)
    {
      // The raw ErrorStatus is passed unconverted to the listener, while core gets the converted
      // CoreResult.
      simpleMessage?.OnMessageSent(messageId, errorStatus);
      NotifyCoreResult(errorStatus.ToCoreResult());
    }

    public void OnMessageReceived(int appId, string senderBtMac, int messageId, byte[] message)
    {
      var deviceId = new MacAddress(senderBtMac).ToDeviceId();
      simpleMessage?.OnMessageReceived(deviceId, messageId, message);
    }

    public void OnSimpleMessageErrorOccured(ErrorStatus errorStatus)
    {
      // As in OnMessageSent, the listener gets the raw ErrorStatus and only a failed converted
      // result reaches core.
      simpleMessage?.OnSimpleMessageErrorOccured(errorStatus);
      NotifyCoreResult(errorStatus.ToCoreResult());
    }

    public void SetResourceInfoStatus(int appId, ErrorStatus status)
    {
      Logger.LogWarn("SetResourceInfoStatus: " + status.ToLongString());
      // The error code is cast directly to CoreResult instead of going through ToCoreResult, and
      // it is not passed to NotifyCoreResult.
      core?.OnSetResourceInfoStatus((CoreResult)(status.errorCode));
    }

    /// <summary>
    /// Filters results so that only failures reach core.OnErrorOccurred; successful results are
    /// dropped here.
    /// </summary>
    private void NotifyCoreResult(CoreResult result)
    {
      if (result.Failed())
      {
        core?.OnErrorOccurred(result);
      }
    }

    public void OnActionChanged(int appId, string btMac, McfSdkLibFramework.MCFCoreService.ActionInfo coreActionInfo)
    {
      Logger.LogWarn($"OnActionChanged: {(AppId)appId}");
      // Builds the SDK ActionInfo by copying the action data and casting the target app ID to the
      // SDK AppId enum.
      var actionInfo = new ActionInfo
      {
        ActionData = coreActionInfo.ActionData,
        TargetAppId = (AppId)coreActionInfo.TargetAppId
      };
      // The Bluetooth MAC is passed through as a string, unlike most callbacks, which convert it
      // to a device ID.
      core?.OnActionChanged(btMac, actionInfo);
    }
  }
}
