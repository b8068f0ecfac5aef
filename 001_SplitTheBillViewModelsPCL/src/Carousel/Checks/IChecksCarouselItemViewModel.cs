using System.Collections.ObjectModel;
using System.Windows.Input;
using SplitTheBill.ViewModels.Navigation;
using SplitTheBill.ViewModels.PCL.Checks;
using SplitTheBill.ViewModels.PCL.Events;

namespace SplitTheBill.ViewModels.PCL.Carousel.Checks
{
    /// <summary>
    ///     Пользовательский вью для работы со счетами.
    /// </summary>
    public interface IChecksCarouselItemViewModel : ICarouselItemViewModel, IViewModel
    {
        /// <summary>
        ///     Добавить счет.
        /// </summary>
        ICommand AddCheckCommand { get; }

        /// <summary>
        ///     Открыть данные для редактирования.
        /// </summary>
        ICommand EditCheckCommand { get; }

        /// <summary>
        ///     Удалить данные для редактирования.
        /// </summary>
        ICommand DeleteCheckCommand { get; }

        /// <summary>
        ///     Счета.
        /// </summary>
        ObservableCollection<IEditCheckViewModel> Checks { get; }

        /// <summary>
        ///     Метка с сообщением о том, что счета отсутствуют.
        /// </summary>
        bool IsEmptyChecksLabelVisible { get; }

        /// <summary>
        ///     Список счетов доступен.
        /// </summary>
        bool IsChecksListViewVisible { get; }
    }
}
