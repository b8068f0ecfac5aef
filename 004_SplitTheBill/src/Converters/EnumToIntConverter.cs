/*
 * Two-way converter between an enum value and its int number.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace SplitTheBill.Converters
{
    public class EnumToIntConverter : IValueConverter
    {
        public static readonly EnumToIntConverter Instance = new EnumToIntConverter();

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Unboxing to int works only for enums whose underlying type is int.
            return (int) value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // targetType must be the bound enum type, because Enum.ToObject builds a value of
            // exactly that type.
            return Enum.ToObject(targetType, value);
        }
    }
}
