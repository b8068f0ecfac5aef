/*
 * Holds one product line of a person's share as fixed values plus a display formula built from
 * them.
 */
namespace SplitTheBill.ViewModels.PCL.Events.Calculated
{
    public class PersonPositionInfoViewModel : IPersonPositionInfoViewModel
    {
        public PersonPositionInfoViewModel(string productName, double price, double quantity, double discountPercent, double totalSum)
        {
            ProductName = productName;
            Price = price;
            Quantity = quantity;
            DiscountPercent = discountPercent;
            TotalSum = totalSum;
            // This must run after all the assignments because it reads them; the properties are
            // get-only, so the text can't go stale.
            CalculationExpression = GetCalculationExpression();
        }

        private string GetCalculationExpression()
        {
            // For example, price 10, quantity 2, discount 5 and total 19 give "10.00 x 2.00 -
            // 5.00% = 19.00", with separators from the current culture.
            if (DiscountPercent > 0)
                return $"{Price:N2} x {Quantity:N2} - {DiscountPercent:N2}% = {TotalSum:N2}";
            return $"{Price:N2} x {Quantity:N2} = {TotalSum:N2}";
        }

        public string ProductName { get; }
        public double Price { get; }
        public double Quantity { get; }
        public double DiscountPercent { get; }
        public double TotalSum { get; }

        public string CalculationExpression { get; }
    }
}
