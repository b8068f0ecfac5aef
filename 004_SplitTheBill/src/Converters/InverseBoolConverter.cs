/*
 * One-way converter that negates a boolean binding value.
 */
using System;
using System.Globalization;

namespace SplitTheBill.Converters
{
    public class InverseBoolConverter : OneWayConverter
    {
        public static readonly InverseBoolConverter Instance = new InverseBoolConverter();

        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null or non-bool value throws when unboxed instead of giving a default.
            return !(bool) value;
        }
    }
}
