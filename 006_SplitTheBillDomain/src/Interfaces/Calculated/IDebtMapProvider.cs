/*
 * Contract for building the set of transfers that settles an event.
 */
namespace SplitTheBill.Domain.Interfaces.Calculated
{
    public interface IDebtMapProvider
    {
        IDebtMap GetDebtMap();
    }
}
