/*
 * One-way converter that returns true when the bound enum or int value equals the int converter
 * parameter.
 */
using System;
using System.Globalization;

namespace SplitTheBill.Converters
{
    public class EnumToVisibilityConverter : OneWayConverter
    {
        public static readonly EnumToVisibilityConverter Instance = new EnumToVisibilityConverter();

        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The parameter must be a boxed int, so plain XAML string text throws here.
            int intParam = (int) parameter;
            return (int) value == intParam;
        }
    }
}
