/*
 * Exposes a single read-only device flag, IsIphoneXorSimilar.
 */
namespace SplitTheBill.Infrastructure
{
    public interface IDeviceInfo
    {
        bool IsIphoneXorSimilar { get; }
    }
}
