/*
 * One person's calculated totals for an event, built up through AddPositionInfo and AddSpent; the
 * debt map reads the sign of TotalDebt to decide who pays whom.
 */
using SplitTheBill.Domain.Calculated;
using System.Collections.Generic;

namespace SplitTheBill.Domain.Interfaces.Calculated
{
    public interface IPersonResult
    {
        IPerson Person { get; }
        string Name { get; }
        double TotalSum { get; }
        double TotalDebt { get; }
        IReadOnlyCollection<IPersonPositionInfo> Positions { get; }

        double Spent { get; }

        void AddPositionInfo(IPersonPositionInfo personPositionInfo);

        void AddSpent(double spentMoney);
    }
}
