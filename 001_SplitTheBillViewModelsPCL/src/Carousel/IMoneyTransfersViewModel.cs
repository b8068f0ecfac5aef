using System.Collections.Generic;
using SplitTheBill.ViewModels.Navigation;

namespace SplitTheBill.ViewModels.PCL.Carousel
{
    /// <inheritdoc />
    /// <summary>
    ///     Пользовательский список переводов, которые нужно сделать, что закрыть все счета.
    /// </summary>
    public interface IMoneyTransfersViewModel : IViewModel
    {
        /// <summary>
        ///     Переводы между людьми.
        /// </summary>
        IReadOnlyCollection<IMoneyTransferItemViewModel> Transfers { get; }

        /// <summary>
        ///     Сумма по всем счетам.
        /// </summary>
        double TotalChecksSum { get; }

        /// <summary>
        ///     Сумма всех переводов.
        /// </summary>
        double TotalTransfers { get; }

        /// <summary>
        ///     Сумма всех трат
        /// </summary>
        double TotalExpensesForPersons { get; }

        /// <summary>
        ///     Сумма трат меньше сумма по счетам.
        /// </summary>
        bool HasDeltaBetweenExpensesAndChecksSum { get; }

        /// <summary>
        ///     Дельта между суммой по счетам и суммой трат.
        /// </summary>
        double DeltaBetweenExpensesAndChecksSum { get; }
    }
}
