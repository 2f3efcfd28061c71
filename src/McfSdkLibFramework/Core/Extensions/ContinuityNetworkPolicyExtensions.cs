/*
 * Converts continuity network policies between the SDK model and the core service's data contract,
 * in both directions. ToSdk casts the core's integer interface codes straight to SDK enums. ToCore
 * first passes each available interface through FilterAvailableWifiInterfaces and the desired
 * connected one through FilterConnectedWifiInterfaces, then sends plain integers to the core.
 */
using McfSdkLib.Models.Policy;
using System.Linq;
using MCF = McfSdkLibFramework.MCFCoreService;

namespace McfSdkLibFramework.Core.Extensions
{
    internal static class ContinuityNetworkPolicyExtensions
    {
        internal static ContinuityNetworkPolicy ToSdk(this MCF.ContinuityNetworkPolicy core)
        {
            // Array.ConvertAll throws ArgumentNullException if the core's
            // mAvailableWifiInterfaceList is null.
            var sdk = new ContinuityNetworkPolicy
            {
                AvailableWifiInterfaceList = System.Array.ConvertAll(
                        core.mAvailableWifiInterfaceList, value => (WifiNetworkInterface)value).ToList(),
                DesiredConnectedWifiInterface = (WifiNetworkInterface)core.mDesiredConnectedWifiInterface,
                IsEnableWifiRequested = core.mIsEnableWifiRequested,
                IsWifiInterfaceConnected = core.mIsWifiInterfaceConnected,
                NeedToDisconnectInterface = (WifiNetworkInterface)core.mNeedToDisconnectInterface,
                RequiredWifiInterface = (WifiNetworkInterface)core.mRequiredWifiInterface,
                Topology = (NetworkTopology)core.mTopology,
                Type = (NetworkType)core.mType,
                WifiApSsid = core.mWifiApSsid
            };

            return sdk;
        }

        internal static MCF.ContinuityNetworkPolicy ToCore(this ContinuityNetworkPolicy policy)
        {
            // Using a set means two entries that filter to the same interface are sent only once.
            // The array's order need not follow the input list.
            var desiredWifis = new System.Collections.Generic.HashSet<int>();

            foreach (var wifi in policy.AvailableWifiInterfaceList)
            {
                var filteredWifi = wifi.FilterAvailableWifiInterfaces();
                desiredWifis.Add((int)filteredWifi);
            }

            var desiredWifiArray = desiredWifis.ToArray();
            // The sum of the distinct filtered codes fills mDesiredAvailableWifiInterface; for
            // example, filtered codes 1 and 2 give 3. Because duplicates were already dropped,
            // each interface counts once.
            var sum = desiredWifiArray.Sum();

            var connectedWifiInterface = policy.DesiredConnectedWifiInterface.FilterConnectedWifiInterfaces();

            var core = new MCF.ContinuityNetworkPolicy
            {
                mType = (MCF.NetworkType)policy.Type,
                mTopology = (MCF.Topology)policy.Topology,
                mAvailableWifiInterfaceList = desiredWifiArray,
                mDesiredAvailableWifiInterface = sum, // Redundant Field
                mDesiredConnectedWifiInterface = (int)connectedWifiInterface,
                mRequiredWifiInterface = (int)policy.RequiredWifiInterface,
                mIsEnableWifiRequested = policy.IsEnableWifiRequested,
                mIsWifiInterfaceConnected = policy.IsWifiInterfaceConnected,
                mWifiApSsid = policy.WifiApSsid,
                mNeedToDisconnectInterface = (int)policy.NeedToDisconnectInterface,
                mExpectedMccResult = policy.ExpectedMccResult
            };

            return core;
        }
    }
}
