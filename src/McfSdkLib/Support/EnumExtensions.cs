/*
 * Gives ErrorCode and CoreResult the same three helpers: a test against the enum's single success
 * value, its negation, and a log form showing both name and number.
 */
using McfSdkLib.Models.Enums;

namespace McfSdkLib.Support
{
    public static class ErrorCodeExtensions
    {
        public static bool Succeeded(this ErrorCode code) => code == ErrorCode.Success;

        public static bool Failed(this ErrorCode code) => !code.Succeeded();

        /// <summary>
        /// Prints the member name followed by the number in parentheses. A value with no named
        /// member shows its number twice, since Enum.ToString falls back to the number.
        /// </summary>
        public static string ToLongString(this ErrorCode code) => $"{code} ({(int)code})";
    }

    public static class CoreResultExtensions
    {
        /// <summary>
        /// Only AllRight counts as success; every other CoreResult value makes Failed return true.
        /// </summary>
        public static bool Succeeded(this CoreResult result) => result == CoreResult.AllRight;

        public static bool Failed(this CoreResult result) => !result.Succeeded();

        public static string ToLongString(this CoreResult result) => $"{result} ({(int)result})";

        /// <summary>
        /// Errors after which the Core's discovery is no longer running.
        /// </summary>
        public static bool IsDiscoveryError(this CoreResult result) =>
            result >= CoreResult.DiscoveryIllegalArgumentError && result <= CoreResult.BluetoothDeviceError;
    }
}
