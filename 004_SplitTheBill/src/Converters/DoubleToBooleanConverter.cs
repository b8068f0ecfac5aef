/*
 * One-way converter that maps a boxed double to true when it is strictly positive.
 */
using System;
using System.Globalization;

namespace SplitTheBill.Converters
{
    public class DoubleToBooleanConverter : OneWayConverter
    {
        public static readonly DoubleToBooleanConverter Instance = new DoubleToBooleanConverter();

        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Zero, negatives and NaN all give false, and a null value throws on unboxing.
            return (double) value > 0;
        }
    }
}
