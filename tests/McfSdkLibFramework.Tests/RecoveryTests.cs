/*
 * Tests that the SDK notices a core that is killed and restarted, brings its status back to
 * Initialized and restarts discovery without the test calling StartDiscovery again. Events are
 * turned into one-shot TaskCompletionSource signals that the test waits on in order.
 */
using System.Threading;
using System.Threading.Tasks;
using McfSdkLib.Models.Enums;
using Xunit;

namespace McfSdkLibFramework.Tests
{
    public class RecoveryTests : SdkTest
    {
        [Theory]
        [InlineData("Version=1.4.2.0", false)]
        [InlineData("Version=1.1.0.0", false)] // no TryRecoverySession: the SDK opens a new session on the new client
        [InlineData("Version=1.4.2.0", true)] // the core's process runs a while before it answers on the SDK's address
        public async Task CoreRestart_RecoversTheClientAndTheDiscovery(string restartedCore, bool lateCore)
        {
            var down = new TaskCompletionSource<bool>();
            var up = new TaskCompletionSource<bool>();
            var discoveryStarts = 0;
            var discoveryStarted = new TaskCompletionSource<bool>();
            var discoveryRestarted = new TaskCompletionSource<bool>();
            // The signal is chosen by the status at the moment the event fires, so the Down event
            // completes down and the next status change completes up.
            Sdk.CoreStatusChanged += (sender, e) => (Sdk.Info.Status == McfCoreStatus.Down ? down : up).TrySetResult(true);
            Sdk.DiscoveryManager.DiscoveryStatusChanged += (result, bgPermissionStatus) =>
            {
                (Interlocked.Increment(ref discoveryStarts) == 1 ? discoveryStarted : discoveryRestarted).TrySetResult(true);
            };
            await InitializeWithCore();
            Assert.Equal(ErrorCode.Success, Sdk.DiscoveryManager.StartDiscovery());
            Assert.True(Wait(discoveryStarted));

            StopCore();
            Assert.True(Wait(down));
            if (lateCore)
            {
                // A core is first started with a different Address setting and left running for
                // five seconds. StartCore below kills it before starting the real one, so the SDK
                // must keep retrying past that gap.
                StartCore("Address=net.tcp://localhost:8734/MCFService");
                Thread.Sleep(5000);
            }
            StartCore(restartedCore);

            Assert.True(Wait(up));
            Assert.True(Wait(discoveryRestarted));
            Assert.Equal(McfCoreStatus.Initialized, Sdk.Info.Status);
            // Recovered discovery must see the same two nearby devices the core reports.
            Assert.Equal(2, Sdk.DiscoveryManager.GetMyNearbyDevices().Length);
        }
    }
}
