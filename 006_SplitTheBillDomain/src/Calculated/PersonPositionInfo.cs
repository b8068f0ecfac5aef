/*
 * Immutable record of one product line assigned to a person: name, price, quantity, discount
 * percent and total, all fixed at construction. TotalSum is stored as given, not computed from the
 * other values.
 */
using SplitTheBill.Domain.Interfaces.Calculated;

namespace SplitTheBill.Domain.Calculated
{
    public class PersonPositionInfo : IPersonPositionInfo
    {
        public PersonPositionInfo(string productName, double price, double quantity, double discountPercent, double totalSum)
        {
            ProductName = productName;
            Price = price;
            Quantity = quantity;
            DiscountPercent = discountPercent;
            TotalSum = totalSum;
        }

        public string ProductName { get; }

        public double Price { get; }

        public double Quantity { get; }

        public double DiscountPercent { get; }

        public double TotalSum { get; }
    }
}
