/*
 * Read-only ad configuration: an enable flag plus app and block identifiers.
 */
namespace SplitTheBill.Infrastructure
{
    public interface IAdSettings
    {
        bool ShowAdsEnabled { get; }
        string AdMobAppId { get; }
        string BlockId { get; }
    }
}
