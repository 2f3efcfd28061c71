/*
 * Lets an app publish a resource value and read one from a remote device through the Core. Both
 * calls pass through SdkManager.Call for the initialization and null checks. The Core's
 * SetResourceInfoStatus event is re-raised as SetResourceInfoStatusChanged. Reading resolves the
 * device id to a Bluetooth MAC through the shared DeviceHelper, so only ids already recorded there
 * reach the Core.
 */
using McfSdkLib.Common;
using McfSdkLib.Core.Events;
using McfSdkLib.Models.Enums;

namespace McfSdkLib.ResourceSharing
{
    public interface IResourceSharing
    {
        event CoreEvents.SetResourceInfoStatusEventHandler SetResourceInfoStatusChanged;

        ErrorCode SetResourceInfo(int resourceId, string resourceValue);
        ErrorCode GetResourceInfo(string deviceId, int resourceId, out string resourceValue);
    }

    public class ResourceSharingManager : SdkManager, IResourceSharing
    {
        public event CoreEvents.SetResourceInfoStatusEventHandler SetResourceInfoStatusChanged;

        public ResourceSharingManager()
        {
            Core.SetResourceInfoStatus += result => SetResourceInfoStatusChanged?.Invoke(result);
        }

        public ErrorCode SetResourceInfo(int resourceId, string resourceValue) =>
            Call(() => Core.SetResourceInfo(resourceId, resourceValue), new object[] { resourceValue });

        public ErrorCode GetResourceInfo(string deviceId, int resourceId, out string resourceValue)
        {
            // resourceValue is never null. It stays empty when the checks fail or the Core returns
            // a null value.
            var value = string.Empty;
            // An unrecorded or null deviceId gives a null MAC, which Call rejects with the
            // null-parameter error.
            var btMac = Context.DeviceHelper.GetBluetoothMac(deviceId);
            var result = Call(() =>
            {
                // Only the result part of the tuple goes back through Call. The value is captured
                // through the closure.
                var (coreResult, coreValue) = Core.GetResourceInfo(btMac, resourceId);
                value = coreValue ?? string.Empty;
                return coreResult;
            }, new object[] { btMac });
            resourceValue = value;
            return result;
        }
    }
}
