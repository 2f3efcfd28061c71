/*
 * Masking works by regular expression or fixed prefix, and a null input yields the text "null".
 */
using System.Text.RegularExpressions;

namespace McfSdkLib.Support
{
    /// <summary>
    /// Hides most of an address or id before it is logged.
    /// </summary>
    public static class StringMasker
    {
        /// <summary>
        /// For example, AA:BB:CC:DD:EE:FF becomes **:**:**:DD:EE:FF. Input that does not start with
        /// three hex pairs is returned unchanged.
        /// </summary>
        public static string MaskMacAddress(string mac) =>
            mac == null ? "null" : Regex.Replace(mac, "^([0-9A-Fa-f]{2}[:-]){3}", "**:**:**:");

        public static string MaskIpAddress(string ip) =>
            ip == null ? "null" : Regex.Replace(ip, @"^(\d+\.\d+\.)\d+\.\d+$", "$1*.*");

        /// <summary>
        /// For example, ABCDEFGH becomes ABCD****. Empty ids and ids of four characters or fewer
        /// are returned unchanged.
        /// </summary>
        public static string MaskDeviceId(string deviceId) =>
            string.IsNullOrEmpty(deviceId) || deviceId.Length <= 4 ? deviceId ?? "null" : deviceId.Substring(0, 4) + new string('*', deviceId.Length - 4);
    }
}
