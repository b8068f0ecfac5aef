using System.Collections.Generic;
using System.Windows.Input;
using SplitTheBill.ViewModels.Navigation;
using SplitTheBill.ViewModels.PCL.Core;
using SplitTheBill.ViewModels.PCL.Events;
using SplitTheBill.ViewModels.PCL.Events.Calculated;

namespace SplitTheBill.ViewModels.PCL.Carousel
{
    /// <summary>
    ///     Пользовательский вью конечных результатов.
    /// </summary>
    public interface IResultsCarouselItemViewModel : ICarouselItemViewModel, IViewModel
    {
        /// <summary>
        ///     Отображение ошибки.
        /// </summary>
        IErrorViewModel ErrorViewModel { get; }

        /// <summary>
        ///     Список результатов для людей.
        /// </summary>
        IReadOnlyCollection<IPersonResultViewModel> Persons { get; }

        /// <summary>
        ///     Перейти в просмотр результатов конкретного человека.
        /// </summary>
        ICommand OpenPersonResultCommand { get; }

        /// <summary>
        ///     Открыть карту долгов.
        /// </summary>
        ICommand OpenMoneyTransfersCommand { get; }

        /// <summary>
        ///     Кнопка карты долгов видима.
        /// </summary>
        bool IsDebtMapButtonVisible { get; }

        /// <summary>
        ///     Метка с сообщением о том, что результаты отсутствуют.
        /// </summary>
        bool IsEmptyResultsLabelVisible { get; }

        /// <summary>
        ///     Список результатов доступен.
        /// </summary>
        bool IsResultsListViewVisible { get; }

        /// <summary>
        ///     Пересчитать результаты.
        /// </summary>
        void Recalculate();
    }
}
