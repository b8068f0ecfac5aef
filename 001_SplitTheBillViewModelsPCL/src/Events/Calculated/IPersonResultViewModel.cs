/*
 * A person's calculated result: the amount on checks, debt and spending with sign flags, read-only
 * lists of product positions and debt transfers, and an Edit method that returns another result
 * view model.
 */
using System.Collections.Generic;
using SplitTheBill.ViewModels.Navigation;

namespace SplitTheBill.ViewModels.PCL.Events.Calculated
{
    public interface IPersonResultViewModel : IViewModel
    {
        string Name { get; }
        double AmountOnChecks { get; }
        double TotalDebt { get; }
        double TotalSpent { get; }
        bool HasSpentMoney { get; }

        bool IsPositiveDebt { get; }
        bool IsOwnToHim { get; }

        IReadOnlyCollection<IPersonPositionInfoViewModel> Positions { get; }

        IReadOnlyCollection<IDebtTransferInfoViewModel> Transfers { get; }

        IPersonResultViewModel Edit();
    }
}
