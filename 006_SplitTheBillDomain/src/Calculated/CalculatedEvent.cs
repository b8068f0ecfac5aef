/*
 * Holds the result of a bill calculation: a result for each person plus the check total after
 * discounts, both fixed at construction.
 */
using System.Collections.Generic;
using SplitTheBill.Domain.Interfaces;
using SplitTheBill.Domain.Interfaces.Calculated;

namespace SplitTheBill.Domain.Calculated
{
    public class CalculatedEvent : ICalculatedEvent
    {
        public double TotalChecksSumWithDiscount { get; }

        public IReadOnlyCollection<IPersonResult> Persons { get; }

        public CalculatedEvent(IEnumerable<IPersonResult> personResults, double totalChecksSumWithDiscount)
        {
            TotalChecksSumWithDiscount = totalChecksSumWithDiscount;
            // Copies the sequence into a new list, so later changes to the caller's collection do
            // not show here.
            Persons = new List<IPersonResult>(personResults);
        }

    }
}
