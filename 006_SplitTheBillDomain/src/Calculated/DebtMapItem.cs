/*
 * An immutable record of one transfer: who pays, who receives and how much, as consumed by
 * DebtMap.Add.
 */
using SplitTheBill.Domain.Interfaces;
using SplitTheBill.Domain.Interfaces.Calculated;

namespace SplitTheBill.Domain.Calculated
{
    public class DebtMapItem : IDebtMapItem
    {
        public IPerson FromPerson { get; }

        public IPerson ToPerson { get; }

        public double Sum { get; }

        public DebtMapItem(IPerson fromPerson, IPerson toPerson, double sum)
        {
            FromPerson = fromPerson;
            ToPerson = toPerson;
            Sum = sum;
        }
    }
}
