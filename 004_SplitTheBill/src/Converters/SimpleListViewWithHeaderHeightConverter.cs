/*
 * One-way converter that gives a list's height as item count times the row height parameter, plus
 * a fixed header.
 */
using System;
using System.Globalization;

namespace SplitTheBill.Converters
{
    public class SimpleListViewWithHeaderHeightConverter : OneWayConverter
    {
        /// <summary>
        /// The header is added once per list, so 0 items still give 60, and 3 items with "40" give
        /// 180.
        /// </summary>
        private const int HeaderHeight = 60;

        public static readonly SimpleListViewWithHeaderHeightConverter Instance = new SimpleListViewWithHeaderHeightConverter();

        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            int itemCount = (int)value;

            int itemHeight = int.Parse(parameter.ToString());
            return itemCount * itemHeight + HeaderHeight;
        }
    }
}
