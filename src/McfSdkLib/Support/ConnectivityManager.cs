/*
 * Tracks this machine's network and Bluetooth connectivity and whether the Core is alive, and
 * raises an event when each of them changes. A lazily built singleton subscribes to NetworkChange
 * in its constructor and compares each new status with the last one it saw. Reset stops it and
 * drops it, so the next Instance builds a fresh one. StartCoreMonitor polls the Core through
 * CheckCore, which refreshes Info and recovers or aborts the Core client when the Core comes up or
 * goes down. StartKeepAlive pings on its own timer and reads Core.KeepAliveTimeout, so
 * GlobalContext.Core must be set first.
 */
using System;
using System.Linq;
using System.Net.NetworkInformation;
using System.Threading;
using System.Threading.Tasks;
using McfSdkLib.Context;
using McfSdkLib.Logging;
using McfSdkLib.Models;
using McfSdkLib.Models.Enums;

namespace McfSdkLib.Support
{
    /// <summary>
    /// Watches this machine's network and Bluetooth connectivity and the Core service, and keeps the Core session alive.
    /// </summary>
    public class ConnectivityManager
    {
        /// <summary>
        /// Used as both the first delay and the period of the monitor timer; StartCoreMonitor also
        /// runs one check synchronously before the timer starts.
        /// </summary>
        private static readonly TimeSpan CoreMonitorInterval = TimeSpan.FromSeconds(2);
        private static readonly object InstanceLock = new object();
        private static ConnectivityManager instance;

        /// <summary>
        /// Taken with TryEnter, so a tick that fires while an earlier CheckCore is still running is
        /// dropped, not queued.
        /// </summary>
        private readonly object checkLock = new object();
        private Timer keepAliveTimer;
        private Timer coreMonitorTimer;
        /// <summary>
        /// Null until the first CheckCore; that first result only sets the baseline and raises no
        /// event, and keep-alives are still sent while it is null.
        /// </summary>
        private bool? isCoreUp;
        /// <summary>
        /// These baselines are set in the constructor and updated by OnNetworkChanged, which raises
        /// an event only when the new status differs from them.
        /// </summary>
        private ConnectivityStatusEventArgs lastStatus;
        private ConnectivityStatus lastBluetoothStatus;

        public event EventHandler<ConnectivityStatusEventArgs> ConnectivityStatusChanged;
        public event EventHandler<ConnectivityStatusEventArgs> BluetoothConnectivityStatusChanged;
        public event EventHandler<ConnectivityStatusEventArgs> CoreConnectivityStatusChanged;

        public static ConnectivityManager Instance
        {
            get
            {
                lock (InstanceLock)
                {
                    // Built under the lock, so concurrent first reads get one instance.
                    return instance ?? (instance = new ConnectivityManager());
                }
            }
        }

        /// <summary>
        /// Written as Down by CheckCore, otherwise by CoreConnectivityManager.UpdateMcfInfo, and
        /// cleared by Stop; SdkManager passes it to the precondition checks.
        /// </summary>
        public MCFInfo Info { get; internal set; }

        private ConnectivityManager()
        {
            lastStatus = GetStatus();
            lastBluetoothStatus = GetBluetoothConnectivityStatus();
            NetworkChange.NetworkAddressChanged += OnNetworkChanged;
            NetworkChange.NetworkAvailabilityChanged += OnNetworkChanged;
        }

        public static void Reset()
        {
            lock (InstanceLock)
            {
                // The old instance is stopped before it is dropped; otherwise its handlers and
                // timers would keep firing beside the new one's.
                instance?.Stop();
                instance = null;
            }
        }

        public ConnectivityStatus GetConnectivityStatus() => GetStatus().Status;

        /// <summary>
        /// Bluetooth counts as connected when any up interface's name starts with "bnep" or its
        /// description contains "Bluetooth".
        /// </summary>
        public ConnectivityStatus GetBluetoothConnectivityStatus() =>
            ToStatus(UpInterfaces().Any(i => i.Name.StartsWith("bnep") || i.Description.Contains("Bluetooth")));

        public void StartKeepAlive()
        {
            // The first ping goes out at once, then one every third of the timeout.
            var interval = TimeSpan.FromTicks(GlobalContext.Instance.Core.KeepAliveTimeout.Ticks / 3);
            // A repeated call replaces the timer instead of adding a second one.
            keepAliveTimer?.Dispose();
            keepAliveTimer = new Timer(_ => SendKeepAlive(), null, TimeSpan.Zero, interval);
        }

        public void StartCoreMonitor()
        {
            CheckCore();
            coreMonitorTimer?.Dispose();
            coreMonitorTimer = new Timer(_ => CheckCore(), null, CoreMonitorInterval, CoreMonitorInterval);
        }

        public void NotifyCoreIsUp()
        {
            CoreConnectivityStatusChanged?.Invoke(this, new ConnectivityStatusEventArgs { Status = ConnectivityStatus.Connected });
        }

        private void SendKeepAlive()
        {
            // Pings are skipped only once a poll has seen the Core down; null, meaning not checked
            // yet, still sends.
            if (isCoreUp == false)
            {
                return;
            }
            try
            {
                // A faulted task is logged through the continuation, and a synchronous throw is
                // caught below.
                GlobalContext.Instance.Core.KeepAliveAsync()?.ContinueWith(t => Logger.LogException(t.Exception), TaskContinuationOptions.OnlyOnFaulted);
            }
            catch (Exception e)
            {
                Logger.LogException(e);
            }
        }

        private void CheckCore()
        {
            // A tick that finds a check already running just returns.
            if (!Monitor.TryEnter(checkLock))
            {
                return;
            }
            try
            {
                var core = GlobalContext.Instance.Core;
                // Checks the process where that is possible, otherwise the service.
                var isUp = core.CanCheckCoreProcess() ? core.IsRunning() : core.IsServiceRunning();
                if (isUp)
                {
                    // Down here means the previous poll saw the Core down, or its info could not
                    // be read.
                    if (Info?.Status == McfCoreStatus.Down)
                    {
                        // The core is back: recover the client and the session before reading its info.
                        core.TryRecoveryFaultedState();
                    }
                    // .Result blocks this timer thread until the update ends. A running Core whose
                    // GetMCFInfo throws still counts as down.
                    isUp = CoreConnectivityManager.Instance.UpdateMcfInfo(core).Result.Status != McfCoreStatus.Down;
                }
                else
                {
                    // The last known version is kept while the Core is down.
                    Info = new MCFInfo { Status = McfCoreStatus.Down, Version = Info?.Version };
                    // Aborts only on an up-to-down change, not on repeated down polls or on the
                    // first poll.
                    if (isCoreUp == true)
                    {
                        // The client's channel to a core that is gone is dead: abort it, so that the next call recovers it.
                        core.AbortCore();
                    }
                }

                // Example: null to true raises nothing; true to false raises Disconnected; false
                // to true raises Connected.
                var changed = isCoreUp.HasValue && isCoreUp != isUp;
                isCoreUp = isUp;
                if (changed)
                {
                    Logger.LogWarn($"Core is {(isUp ? "up" : "down")}");
                    CoreConnectivityStatusChanged?.Invoke(this, new ConnectivityStatusEventArgs { Status = ToStatus(isUp) });
                }
            }
            catch (Exception e)
            {
                // Errors are logged and not rethrown; finally always releases the lock for the
                // next tick.
                Logger.LogException(e);
            }
            finally
            {
                Monitor.Exit(checkLock);
            }
        }

        private void OnNetworkChanged(object sender, EventArgs e)
        {
            var status = GetStatus();
            var bluetoothStatus = GetBluetoothConnectivityStatus();
            // Compares each of the three statuses separately, so a Wi-Fi drop while Ethernet stays
            // up still raises an event.
            if (status.Status != lastStatus.Status || status.WifiStatus != lastStatus.WifiStatus || status.EthernetStatus != lastStatus.EthernetStatus)
            {
                lastStatus = status;
                ConnectivityStatusChanged?.Invoke(this, status);
            }
            if (bluetoothStatus != lastBluetoothStatus)
            {
                lastBluetoothStatus = bluetoothStatus;
                BluetoothConnectivityStatusChanged?.Invoke(this, new ConnectivityStatusEventArgs { Status = bluetoothStatus });
            }
        }

        private void Stop()
        {
            NetworkChange.NetworkAddressChanged -= OnNetworkChanged;
            NetworkChange.NetworkAvailabilityChanged -= OnNetworkChanged;
            keepAliveTimer?.Dispose();
            coreMonitorTimer?.Dispose();
            Info = null;
        }

        private static ConnectivityStatusEventArgs GetStatus()
        {
            var interfaces = UpInterfaces();
            var wifi = ToStatus(interfaces.Any(i => i.NetworkInterfaceType == NetworkInterfaceType.Wireless80211));
            var ethernet = ToStatus(interfaces.Any(i => i.NetworkInterfaceType == NetworkInterfaceType.Ethernet));
            // Overall status is Wi-Fi's when Wi-Fi is connected, else Ethernet's; with Wi-Fi down
            // and Ethernet up it is Connected.
            return new ConnectivityStatusEventArgs
            {
                Status = wifi == ConnectivityStatus.Connected ? wifi : ethernet,
                WifiStatus = wifi,
                EthernetStatus = ethernet
            };
        }

        /// <summary>
        /// Only interfaces whose operational status is Up are counted; all other states count as
        /// disconnected.
        /// </summary>
        private static NetworkInterface[] UpInterfaces() =>
            NetworkInterface.GetAllNetworkInterfaces().Where(i => i.OperationalStatus == OperationalStatus.Up).ToArray();

        private static ConnectivityStatus ToStatus(bool connected) =>
            connected ? ConnectivityStatus.Connected : ConnectivityStatus.Disconnected;
    }
}
