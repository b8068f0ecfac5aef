/*
 * Base class for converters that run only from source to target. Subclasses supply Convert, and
 * converting back always throws NotSupportedException.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace SplitTheBill.Converters
{
    public abstract class OneWayConverter : IValueConverter
    {
        public abstract object Convert(object value, Type targetType, object parameter, CultureInfo culture);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
