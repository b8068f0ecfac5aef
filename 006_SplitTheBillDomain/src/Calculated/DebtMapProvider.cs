/*
 * Turns each person's balance in a calculated event into transfers that settle those balances.
 * GetDebtMap splits people by the sign of TotalDebt and wraps each one in a PersonDebtInfo that
 * holds a copy of the balance it can change. It then pairs each person who is owed with people who
 * owe, until one side runs out, and records one DebtMapItem per pairing. Only the wrappers' Debt
 * values change; the IPersonResult objects are only read.
 */
using System;
using System.Linq;
using SplitTheBill.Domain.Interfaces.Calculated;

namespace SplitTheBill.Domain.Calculated
{
    public class DebtMapProvider : IDebtMapProvider
    {
        private readonly ICalculatedEvent _event;

        public DebtMapProvider(ICalculatedEvent @event)
        {
            _event = @event;
        }
        
        public IDebtMap GetDebtMap()
        {
            // TotalDebt is spent minus share, so these "creditors" paid less than their share and
            // owe money; ascending order puts the largest one first.
            var creditors = _event
                .Persons
                .Where(result => result.TotalDebt < 0)
                .OrderBy(result => result.TotalDebt)
                .Select(item => new PersonDebtInfo(item))
                .ToArray();
            // These "debtors" paid more than their share and are owed; descending order settles the
            // largest one first.
            var debtors = _event
                .Persons
                .Where(result => result.TotalDebt > 0)
                .OrderByDescending(result => result.TotalDebt)
                .Select(item => new PersonDebtInfo(item))
                .ToArray();
            var totalExpense = _event
                .Persons
                .Sum(person => person.TotalSum);
            var debtMap = new DebtMap(_event.TotalChecksSumWithDiscount, totalExpense);
            // With nobody on one side there is nothing to settle, so the map is returned with no
            // items added.
            if (creditors.Length == 0 || debtors.Length == 0)
            {
                return debtMap;
            }

            foreach(var debtor in debtors)
            {
                // The Where filter is re-run on each step, so creditors that an earlier debtor
                // brought to zero are skipped. Example: A is owed 60, and B and C each owe 30. A
                // takes 30 from B, then 30 from C, reaches 0, and the loop breaks.
                foreach (var creditor in creditors.Where(info => !info.IsEmpty))
                {
                    var mapItem = debtor.AddMoneyFrom(creditor);
                    debtMap.Add(mapItem);
                    if (debtor.IsEmpty)
                    {
                        break;
                    }
                }
            }

            return debtMap;
        }

        private class PersonDebtInfo
        {
            public PersonDebtInfo(IPersonResult personResult)
            {
                Person = personResult;
                Debt = Person.TotalDebt;
            }

            public IPersonResult Person { get; }

            public double Debt { get; set; }

            /// <summary>
            /// The tolerance absorbs floating-point residue, so a leftover balance such as 1e-12
            /// counts as settled.
            /// </summary>
            public bool IsEmpty => Math.Abs(Debt) < 1e-9;

            public IDebtMapItem AddMoneyFrom(PersonDebtInfo fromPerson)
            {
                var transferSum = 0.0;
                // Debt is positive (owed) and fromPerson.Debt is negative (owes), so the sign of
                // total shows which side is larger. For example, 20 owed and -50 owing gives total
                // -30: the transfer is 20, this person drops to 0 and fromPerson keeps -30.
                var total = Debt + fromPerson.Debt;
                if (total >= 0)
                {
                    transferSum = -fromPerson.Debt;
                    Debt = total;
                    fromPerson.Debt = 0;
                }
                else
                {
                    transferSum = Debt;
                    fromPerson.Debt = total;
                    Debt = 0;
                }

                // The person who owes (fromPerson) pays the person who paid more (this one).
                var mapItem = new DebtMapItem(fromPerson.Person.Person, Person.Person, transferSum);
                return mapItem;
            }
        }
    }
}
