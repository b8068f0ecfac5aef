/*
 * One-way converter that picks a color resource from a boolean flag. True maps to the positive
 * resource and false to the negative one.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace SplitTheBill.Converters
{
    public class MoneyTransfersColorConverter : OneWayConverter
    {
        public static readonly MoneyTransfersColorConverter Instance = new MoneyTransfersColorConverter();

        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Both resources are looked up before the choice is made. A missing key in either one,
            // a non-bool value or no current application falls back to black.
            try
            {
                bool isPositive = (bool) value;

                object positiveBrush = Application.Current.Resources["PositiveMoneyTransferColor"];
                object negativeBrush = Application.Current.Resources["NegativeMoneyTransferColor"];
                return isPositive ? positiveBrush : negativeBrush;
            }
            catch (Exception)
            {
                return Color.Black;
            }
        }
    }
}
