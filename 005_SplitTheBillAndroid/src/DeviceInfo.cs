/*
 * Tells shared code that this device has no iPhone X-style screen.
 */
using Android.Runtime;
using SplitTheBill.Infrastructure;

namespace SplitTheBill.Android
{
    [Preserve(AllMembers = true)]
    public class DeviceInfo : IDeviceInfo
    {
        public bool IsIphoneXorSimilar => false;
    }
}
