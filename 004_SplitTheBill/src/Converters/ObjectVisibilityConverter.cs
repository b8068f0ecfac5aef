/*
 * One-way converter that returns true for any non-null value, so an element shows only while its
 * bound object exists.
 */
using System;
using System.Globalization;

namespace SplitTheBill.Converters
{
    public class ObjectVisibilityConverter : OneWayConverter
    {
        public static readonly ObjectVisibilityConverter Instance = new ObjectVisibilityConverter();

        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value != null;
        }
    }
}
