/*
 * Exposes the current settings and a call that, given a localizer, sets a default language when
 * needed.
 */
using SplitTheBill.Domain.Interfaces;
using SplitTheBill.Infrastructure.Localization;

namespace SplitTheBill.Infrastructure.DomainServices
{
    public interface ISettingsService
    {
        ISettings Settings { get; }
        void SetDefaultLanguageIfNeed(ILocalize localize);
    }
}
