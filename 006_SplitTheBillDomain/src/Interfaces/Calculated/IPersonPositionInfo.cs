/*
 * Read-only view of one product line assigned to a person, including discount percent and
 * resulting total.
 */
namespace SplitTheBill.Domain.Interfaces.Calculated
{
    public interface IPersonPositionInfo
    {
        string ProductName { get; }
        double Price { get; }
        double Quantity { get; }

        double DiscountPercent { get; }

        double TotalSum { get; }
    }
}
