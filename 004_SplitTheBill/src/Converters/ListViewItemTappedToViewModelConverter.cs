/*
 * One-way converter that takes the tapped item out of a ListView ItemTapped event argument, so a
 * command receives the bound item.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace SplitTheBill.Converters
{
    public class ListViewItemTappedToViewModelConverter : OneWayConverter
    {
        public static readonly ListViewItemTappedToViewModelConverter Instance = new ListViewItemTappedToViewModelConverter();

        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any other argument type throws InvalidCastException.
            return ((ItemTappedEventArgs) value).Item;
        }
    }
}
