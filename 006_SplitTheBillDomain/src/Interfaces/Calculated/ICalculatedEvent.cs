/*
 * Input to debt calculation: per-person results plus the discounted total of all checks.
 */
using System.Collections.Generic;

namespace SplitTheBill.Domain.Interfaces.Calculated
{
    public interface ICalculatedEvent
    {
        IReadOnlyCollection<IPersonResult> Persons { get; }

        double TotalChecksSumWithDiscount { get; }
    }
}
