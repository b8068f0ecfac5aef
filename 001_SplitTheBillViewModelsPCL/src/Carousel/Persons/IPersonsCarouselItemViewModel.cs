using System.Collections.ObjectModel;
using System.Windows.Input;
using SplitTheBill.ViewModels.Navigation;
using SplitTheBill.ViewModels.PCL.Events;

namespace SplitTheBill.ViewModels.PCL.Carousel.Persons
{
    /// <inheritdoc />
    /// <summary>
    ///     Вьюмодель для работы с людьми.
    /// </summary>
    public interface IPersonsCarouselItemViewModel : ICarouselItemViewModel, IViewModel
    {
        /// <summary>
        ///     Добавить человека.
        /// </summary>
        ICommand AddPersonCommand { get; }

        /// <summary>
        ///     Открыть данные для реадктирования.
        /// </summary>
        ICommand EditPersonCommand { get; }

        /// <summary>
        ///     Удалить данные для редактирования.
        /// </summary>
        ICommand DeletePersonCommand { get; }

        /// <summary>
        ///     Люди.
        /// </summary>
        ObservableCollection<IPersonViewModel> Persons { get; }

        /// <summary>
        ///     Метка с сообщением о том, что люди отсутствуют.
        /// </summary>
        bool IsEmptyPersonsLabelVisible { get; }

        /// <summary>
        ///     Список людей доступен.
        /// </summary>
        bool IsPersonsListViewVisible { get; }
    }
}
