/*
 * One-way converter that maps a boxed int to true when it is above zero, for example a count.
 */
using System;
using System.Globalization;

namespace SplitTheBill.Converters
{
    public class IntToBooleanConverter : OneWayConverter
    {
        public static readonly IntToBooleanConverter Instance = new IntToBooleanConverter();

        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Zero and negative values give false.
            return (int) value > 0;
        }
    }
}
