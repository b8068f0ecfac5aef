using System;
using System.Collections.ObjectModel;
using SplitTheBill.ViewModels.Navigation;

namespace SplitTheBill.ViewModels.PCL.Checks.Payments
{
    /// <inheritdoc />
    /// <summary>
    ///     Вьюмодель соответсвия между оплаченой суммой и человеком.
    /// </summary>
    public interface IWhoPaidViewModel : IViewModel, IDisposable
    {
        /// <summary>
        ///     Список людей и введенных платежей.
        /// </summary>
        ObservableCollection<IPersonCheckPaymentInfoViewModel> Payments { get; }
    }
}
