/*
 * One-way converter that sizes a list from its item count and adds a fixed number of extra rows.
 */
using System;
using System.Globalization;

namespace SplitTheBill.Converters
{
    public class ListViewHeightConverter : OneWayConverter
    {
        public static readonly ListViewHeightConverter Instance = new ListViewHeightConverter();

        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Three rows are added, so 4 items with parameter "50" give (4 + 3) * 50 = 350.
            int extraCount = GetExtraCount();

            int itemCount = (int) value + extraCount;

            // The parameter is parsed from its string form, so XAML text or a boxed int both work.
            int itemHeight = int.Parse(parameter.ToString());

            return itemCount*itemHeight;
        }

        private static int GetExtraCount()
        {
            return 3;
        }
    }
}
