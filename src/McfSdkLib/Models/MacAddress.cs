using System;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

namespace McfSdkLib.Models
{
    /// <summary>
    /// A Bluetooth MAC address. Its device id is derived from the address alone, so every process gets the same id.
    /// </summary>
    public class MacAddress
    {
        private static readonly Regex Format = new Regex("^([0-9A-F]{2}:){5}[0-9A-F]{2}$");
        private readonly string value;

        public MacAddress(string value)
        {
            this.value = value?.Trim().Replace('-', ':').ToUpperInvariant() ?? string.Empty;
        }

        public bool IsValid() => Format.IsMatch(value);

        public string ToDeviceId()
        {
            using (var sha = SHA256.Create())
            {
                var hash = sha.ComputeHash(Encoding.ASCII.GetBytes(value));
                return BitConverter.ToString(hash, 0, 8).Replace("-", string.Empty);
            }
        }

        public override string ToString() => value;
    }
}
