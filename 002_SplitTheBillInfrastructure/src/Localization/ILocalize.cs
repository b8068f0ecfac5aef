/*
 * Reads the current CultureInfo and sets the locale to a given one.
 */
using System.Globalization;

namespace SplitTheBill.Infrastructure.Localization
{
    public interface ILocalize
    {
        CultureInfo GetCurrentCultureInfo();
        void SetLocale(CultureInfo cultureInfo);
    }
}
