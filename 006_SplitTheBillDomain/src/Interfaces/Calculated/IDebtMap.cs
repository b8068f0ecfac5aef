using System.Collections.Generic;

namespace SplitTheBill.Domain.Interfaces.Calculated
{
    public interface IDebtMap
    {
        IList<IDebtMapItem> DebtMapItems { get; }

        void Add(IDebtMapItem mapItem);

        /// <summary>
        /// Transfers grouped by person, keyed by the sending side.
        /// </summary>
        IDictionary<IPerson, IList<IDebtMapItem>> PersonAndFromTransfers { get; }

        /// <summary>
        /// Transfers grouped by person, keyed by the receiving side.
        /// </summary>
        IDictionary<IPerson, IList<IDebtMapItem>> PersonAndToTransfers { get; }

        /// <summary>
        /// Sum of all payments of all users
        /// </summary>
        double TotalTransferSum { get; }

        /// <summary>
        /// Sum of all checks with apllied discounts
        /// </summary>
        double TotalChecksSumWithDiscount { get; }

        /// <summary>
        /// Sum of all payments with all users expenses ;)
        /// </summary>
        double TotalExpensesSumForAllPersons { get; }
    }
}
