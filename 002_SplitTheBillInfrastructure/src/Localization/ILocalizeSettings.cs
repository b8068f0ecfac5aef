/*
 * Updatable settings record that holds the selected culture as a read-write CultureInfo.
 */
using System.Globalization;
using SplitTheBill.Domain.Interfaces;

namespace SplitTheBill.Infrastructure.Localization
{
    public interface ILocalizeSettings: IUpdatable
    {
        CultureInfo CurrentCulture { get; set; }
    }
}
