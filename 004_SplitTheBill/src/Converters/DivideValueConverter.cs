/*
 * One-way binding converter that divides a double value by a double converter parameter.
 */
using System;
using System.Globalization;

namespace SplitTheBill.Converters
{
    public class DivideValueConverter : OneWayConverter
    {
        public static readonly DivideValueConverter Instance = new DivideValueConverter();

        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Both casts need boxed doubles, so an int or string parameter throws. A zero divisor
            // gives infinity or NaN; 90 with parameter 3.0 gives 30.
            double original = (double) value;
            double divisor = (double) parameter;

            return original / divisor;
        }
    }
}
