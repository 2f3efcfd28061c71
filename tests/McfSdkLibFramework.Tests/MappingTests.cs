/*
 * Tests the pure conversions between the core service's types and the SDK's models, with no core
 * process. It covers error statuses to CoreResult and ErrorCode, disconnect reasons in both
 * directions, network policies to the core's form, and connection info to a connection response.
 */
using System.Collections.Generic;
using System.Net;
using McfSdkLib.Models.Enums;
using McfSdkLib.Models.Policy;
using McfSdkLibFramework.Core.Extensions;
using Xunit;
using MCF = McfSdkLibFramework.MCFCoreService;

namespace McfSdkLibFramework.Tests
{
    public class MappingTests
    {
        /// <summary>
        /// Zero is success. 1001 keeps its number as an ErrorCode and gets a named CoreResult. 6004
        /// keeps its number as an ErrorCode but is expected to map to CoreResult.Invalid. Succeeded
        /// depends only on the code being zero.
        /// </summary>
        [Theory]
        [InlineData(0, CoreResult.AllRight, ErrorCode.Success)]
        [InlineData(1001, CoreResult.DiscoveryIllegalArgumentError, (ErrorCode)1001)]
        [InlineData(6004, CoreResult.Invalid, (ErrorCode)6004)]
        public void CoreStatus_MapsToCoreResultAndErrorCode(int coreError, CoreResult result, ErrorCode error)
        {
            var status = new MCF.ErrorStatus { errorCode = coreError };
            Assert.Equal(result, status.ToCoreResult());
            Assert.Equal(error, status.ToErrorCode());
            Assert.Equal(coreError == 0, status.Succeeded());
        }

        [Theory]
        [InlineData(ErrorCode.DISCONNECTED_BY_APP, MCF.DisconnectReason.DISCONNECTED_BY_APP)]
        [InlineData(ErrorCode.DISCONNECTED_BY_REMOTE_PEER, MCF.DisconnectReason.DISCONNECTED_BY_REMOTE_PEER)]
        [InlineData(ErrorCode.DISCONNECTED_BY_NETWORK_ERROR, MCF.DisconnectReason.DISCONNECTED_BY_NETWORK_ERROR)]
        [InlineData(ErrorCode.DISCONNECTED_NOT_SUPPORTED, MCF.DisconnectReason.NOT_SUPPORTED)]
        [InlineData(ErrorCode.MCF_RESULT_DISCONNECTED, MCF.DisconnectReason.UNKNOWN)]
        public void DisconnectReason_MapsBothWays(ErrorCode error, MCF.DisconnectReason reason)
        {
            // Each listed pair must round-trip. Note that MCF_RESULT_DISCONNECTED and UNKNOWN
            // stand for each other.
            Assert.Equal(reason, error.ToCore());
            Assert.Equal(error, reason.ToErrorCode());
        }

        [Fact]
        public void DisconnectReason_OtherErrorsAreUnknown()
        {
            // Any ErrorCode outside the listed pairs falls back to UNKNOWN.
            Assert.Equal(MCF.DisconnectReason.UNKNOWN, ErrorCode.FAILED_CORE.ToCore());
        }

        [Fact]
        public void NetworkPolicy_ToCore_FiltersAndSumsTheWifiInterfaces()
        {
            var policy = new ContinuityNetworkPolicy
            {
                Type = NetworkType.NETWORK_TYPE_WIFI_P2P,
                Topology = NetworkTopology.NETWORK_TOPOLOGY_STAR,
                AvailableWifiInterfaceList = new List<WifiNetworkInterface>
                {
                    WifiNetworkInterface.WIFI_INTERFACE_AP, WifiNetworkInterface.WIFI_INTERFACE_P2P, WifiNetworkInterface.WIFI_INTERFACE_AP
                },
                DesiredConnectedWifiInterface = WifiNetworkInterface.WIFI_INTERFACE_P2P | WifiNetworkInterface.WIFI_INTERFACE_AVAILABLE_HOTSPOT_CONNECT,
                RequiredWifiInterface = WifiNetworkInterface.WIFI_INTERFACE_P2P,
                WifiApSsid = "ssid"
            };

            var core = policy.ToCore();

            Assert.Equal(MCF.NetworkType.NETWORK_TYPE_WIFI_P2P, core.mType);
            Assert.Equal(MCF.Topology.NETWORK_TOPOLOGY_STAR, core.mTopology);
            // The expected values show AP as 1 and P2P as 4. The repeated AP is dropped, and the
            // list keeps first-seen order.
            Assert.Equal(new[] { 1, 4 }, core.mAvailableWifiInterfaceList);
            // The desired available value is the sum of the distinct available interfaces, 1 + 4 =
            // 5, even though the policy never set it.
            Assert.Equal(5, core.mDesiredAvailableWifiInterface);
            // The hotspot-connect flag OR'ed into the desired interface is expected to disappear,
            // leaving only P2P's 4.
            Assert.Equal(4, core.mDesiredConnectedWifiInterface);
            Assert.Equal(4, core.mRequiredWifiInterface);
            Assert.Equal("ssid", core.mWifiApSsid);
        }

        [Theory]
        [InlineData(0, "127.0.0.2", true)]
        [InlineData(0, "not an address", false)]
        [InlineData(6002, "127.0.0.2", false)]
        public void ConnectionInfo_IsAcceptedOnlyWithSuccessAndAnAddress(int status, string ip, bool accepted)
        {
            // A response is accepted only when the status is zero and IP parses as an address;
            // port 9000 then joins it into the endpoint.
            var response = new MCF.ConnectionInfo { IP = ip, Port = 9000, Status = new MCF.ErrorStatus { errorCode = status } }.ToSdk();

            Assert.Equal(accepted, response.Accept);
            Assert.Equal(accepted ? new IPEndPoint(IPAddress.Parse(ip), 9000) : null, response.IpEndPoint);
            // CoreResult follows the status alone, so an unparseable IP with status 0 is still
            // AllRight though not accepted.
            Assert.Equal((CoreResult)status == CoreResult.AllRight, response.CoreResult == CoreResult.AllRight);
        }
    }
}
