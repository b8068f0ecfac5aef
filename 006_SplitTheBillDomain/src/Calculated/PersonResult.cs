/*
 * Builds up one person's side of an event: the product lines assigned to them and the money they
 * paid. TotalSum and TotalDebt are recomputed from the positions on every read, so adding a
 * position changes both at once.
 */
using System.Collections.Generic;
using System.Linq;
using SplitTheBill.Domain.Interfaces;
using SplitTheBill.Domain.Interfaces.Calculated;

namespace SplitTheBill.Domain.Calculated
{
    public class PersonResult : IPersonResult
    {
        private readonly List<IPersonPositionInfo> _positions = new List<IPersonPositionInfo>();

        public PersonResult(IPerson person, double spent)
        {
            Person = person;
            Spent = spent;
        }

        public IPerson Person { get; }

        public string Name => Person.Name;

        public double TotalSum => Positions.Sum(info => info.TotalSum);

        /// <summary>
        /// A positive value means the person paid more than their share and is owed; a negative
        /// value means they owe.
        /// </summary>
        public double TotalDebt => Spent - TotalSum;

        public IReadOnlyCollection<IPersonPositionInfo> Positions => _positions;

        public double Spent { get; private set; }

        public void AddPositionInfo(IPersonPositionInfo personPositionInfo)
        {
            _positions.Add(personPositionInfo);
        }

        public void AddSpent(double spentMoney)
        {
            Spent += spentMoney;
        }
    }
}
