/*
 * One-way converter that gives a list's height as its item count times the row height passed as
 * the parameter.
 */
using System;
using System.Globalization;

namespace SplitTheBill.Converters
{
    public class SimpleListViewHeightConverter : OneWayConverter
    {
        public static readonly SimpleListViewHeightConverter Instance = new SimpleListViewHeightConverter();

        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            int itemCount = (int) value;

            // For example, 5 items with parameter "40" give 200, and an empty list gives 0.
            int itemHeight = int.Parse(parameter.ToString());
            return itemCount * itemHeight;
        }
    }
}
