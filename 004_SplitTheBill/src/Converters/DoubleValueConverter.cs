/*
 * Two-way converter between numbers and entry text that accepts a comma or a dot as the decimal
 * separator. Convert shows the value's text with commas turned into dots. ConvertBack cleans up
 * typed text and parses it with the invariant culture: null or empty input gives null, and text
 * that will not parse gives 0.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace SplitTheBill.Converters
{
    public class DoubleValueConverter: IValueConverter
    {
        public static readonly DoubleValueConverter Instance = new DoubleValueConverter();

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return ToText(value);            
        }

        public string ToText(object value)
        {
            if (value == null)
                return string.Empty;

            // ToString uses the current culture, so 1.5 in a comma-decimal culture still shows as
            // "1.5".
            return value.ToString().Replace(',', '.');
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return TryParse(value, culture);
        }

        public double? TryParse(object value, CultureInfo culture)
        {
            if (value == null)
                return null;

            string str = value.ToString().Replace(',', '.');

            // Double points...
            if (string.IsNullOrEmpty(str))
                return null;

            // "1,,5" becomes "1..5" and then "1.5". "1.2.3" and "-2" still fail, because signs are
            // not allowed, and both return 0.
            while (str.Contains(".."))
            {
                str = str.Replace("..", ".");
            }

            if (double.TryParse(str, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out double result))
                return result;

            return 0;
        }
    }
}
