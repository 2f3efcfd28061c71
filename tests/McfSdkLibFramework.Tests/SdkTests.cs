/*
 * Tests SDK calls that need no running core: the reported SDK version, initialization with no
 * ApplicationInfo, and GetMyDevice before initialization.
 */
using McfSdkLib.Models.Enums;
using Xunit;

namespace McfSdkLibFramework.Tests
{
    public class SdkTests : SdkTest
    {
        [Fact]
        public void GetSdkVersion_IsTheAssemblyVersion()
        {
            // The version string is compared to the McfSdk assembly's own version.
            Assert.Equal(typeof(McfSdk).Assembly.GetName().Version.ToString(), Sdk.GetSdkVersion());
        }

        [Fact]
        public async System.Threading.Tasks.Task Initialize_WithoutApplicationInfo_IsNull()
        {
            // The missing ApplicationInfo is rejected before any core is contacted.
            Assert.Equal((int)ErrorCode.IsNull, await Sdk.Initialize(AppId.ContinuityTest, false, null));
        }

        [Fact]
        public void GetMyDevice_BeforeInitialize_IsNotInitialized()
        {
            Assert.Equal(ErrorCode.McfCoreNotInitialized, Sdk.GetMyDevice().Error);
        }
    }
}
