/*
 * Builds one person's calculated result for display: their totals, their product positions, and
 * the transfers taken from the shared debt map. The sign of the total debt decides which side of
 * the map is read. A person with a positive debt gets their entries from PersonAndToTransfers as
 * incoming items. Everyone else gets their entries from PersonAndFromTransfers as outgoing items.
 * Transfers are computed once in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using SplitTheBill.Domain.Interfaces;
using SplitTheBill.Domain.Interfaces.Calculated;
using SplitTheBill.ViewModels.PCL.Core;

namespace SplitTheBill.ViewModels.PCL.Events.Calculated
{
    public class PersonResultViewModel : ObservableObject, IPersonResultViewModel
    {
        private readonly IPerson _person;
        private readonly IDebtMap _debtMap;

        public PersonResultViewModel(IPerson person, double totalSum, double totalDebt, double totalSpent, IEnumerable<IPersonPositionInfoViewModel> positions, IDebtMap debtMap)
        {
            _person = person;
            _debtMap = debtMap;
            AmountOnChecks = totalSum;
            TotalDebt = totalDebt;
            TotalSpent = totalSpent;
            Positions = new ObservableCollection<IPersonPositionInfoViewModel>(positions);
            InitializeFromTransfers();
        }

        public bool IsPositiveDebt => TotalDebt > 0;

        private void InitializeFromTransfers()
        {
            // A debt of exactly zero takes the outgoing branch. A person with no entry in that map
            // gets an empty list, not null.
            if (TotalDebt > 0)
                Transfers = GetInTransfers();
            else
                Transfers = GetFromTransfers();
        }

        private List<IDebtTransferInfoViewModel> GetInTransfers()
        {
            var result = new List<IDebtTransferInfoViewModel>();
            if (_debtMap.PersonAndToTransfers.TryGetValue(_person, out var list))
            {
                foreach (var debtMapItem in list)
                {
                    result.Add(new DebtTransferInfoViewModel(debtMapItem, false));
                }
            }

            return result;
        }

        private List<IDebtTransferInfoViewModel> GetFromTransfers()
        {
            var result = new List<IDebtTransferInfoViewModel>();
            if (_debtMap.PersonAndFromTransfers.TryGetValue(_person, out var list))
            {
                foreach (var debtMapItem in list)
                {
                    result.Add(new DebtTransferInfoViewModel(debtMapItem, true));
                }
            }

            return result;
        }

        public string Name => _person.Name;

        public double AmountOnChecks { get; }

        public double TotalDebt { get; }

        public double TotalSpent { get; }

        /// <summary>
        /// The tolerance treats rounding residue from floating-point sums as zero, so a value like
        /// 1e-9 counts as not having spent.
        /// </summary>
        public bool HasSpentMoney => Math.Abs(TotalSpent) > 1e-07;

        public bool IsOwnToHim => TotalDebt > 0;

        public IReadOnlyCollection<IPersonPositionInfoViewModel> Positions { get; }
        public IReadOnlyCollection<IDebtTransferInfoViewModel> Transfers { get; private set; }

        public IPersonResultViewModel Edit()
        {
            // Returns a fresh instance with the same values. Transfers are rebuilt from the same
            // debt map, and the positions are copied into a new collection.
            return new PersonResultViewModel(_person, AmountOnChecks, TotalDebt, TotalSpent, Positions, _debtMap);
        }
    }
}
