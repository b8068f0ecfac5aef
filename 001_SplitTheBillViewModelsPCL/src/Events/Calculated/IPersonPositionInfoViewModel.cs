/*
 * One product line in a person's result: price, quantity, total, and the expression text showing
 * how the total is calculated.
 */
namespace SplitTheBill.ViewModels.PCL.Events.Calculated
{
    public interface IPersonPositionInfoViewModel
    {
        string ProductName { get; }
        double Price { get; }
        double Quantity { get; }
        double TotalSum { get; }
        string CalculationExpression { get; }
    }
}
