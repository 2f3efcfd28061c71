/*
 * Converts a core connection-info record into the SDK's ConnectionInfoResponse. It builds an IP
 * endpoint only when the core reported success and its IP string parses.
 */
namespace McfSdkLibFramework.Core.Extensions
{
    using McfSdkLib.Models.Connection;

    using System.Net;
    using MCF = MCFCoreService;

    internal static class ConnectionInfoExtensions
    {
        internal static ConnectionInfoResponse ToSdk(this MCF.ConnectionInfo connectionInfo)
        {
            var accept = connectionInfo.Status.Succeeded();
            // TryParse runs even after a failed status because &= does not short-circuit. Either
            // failure leaves Accept false and the endpoint null.
            accept &= IPAddress.TryParse(connectionInfo.IP, out var ipAddress);

            var endPoint = accept
                ? new IPEndPoint(ipAddress, connectionInfo.Port)
                : null;

            // Error code, network role and Wi-Fi interface are cast by number, so a core value
            // with no matching SDK member passes through as an unnamed enum value.
            var connectionInfoResponse = new ConnectionInfoResponse(endPoint)
            {
                Accept = accept,
                CoreResult = (McfSdkLib.Models.Enums.CoreResult)connectionInfo.Status.errorCode,
                NetworkRole = (McfSdkLib.Models.Policy.NetworkRole)connectionInfo.NetworkRole,
                SelectedWifiInterface = (McfSdkLib.Models.Policy.WifiNetworkInterface)connectionInfo.SelectedWifiInterface,
            };
            return connectionInfoResponse;
        }
    }
}
