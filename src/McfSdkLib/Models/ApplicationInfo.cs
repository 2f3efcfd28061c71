/*
 * Names the client app that InitializeAsync hands to the Core.
 */
namespace McfSdkLib.Models
{
    public class ApplicationInfo
    {
        public string Name { get; set; }
        public string Version { get; set; }
        public string PackageFamilyName { get; set; }

        public override string ToString() => $"{Name} {Version} ({PackageFamilyName})";
    }
}
