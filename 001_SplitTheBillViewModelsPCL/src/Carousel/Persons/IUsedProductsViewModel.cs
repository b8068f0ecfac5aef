using System;
using System.Collections.ObjectModel;
using SplitTheBill.ViewModels.Navigation;
using SplitTheBill.ViewModels.PCL.Checks.Products;

namespace SplitTheBill.ViewModels.PCL.Carousel.Persons
{
    /// <summary>
    ///     Пользовательский для списка продуктов, которые пользуется человек.
    /// </summary>
    public interface IUsedProductsViewModel : IViewModel, IDisposable
    {
        /// <summary>
        ///     Имя человека.
        /// </summary>
        string PersonName { get; }

        /// <summary>
        ///     Все поля "делю поровну" установлены в TRUE.
        /// </summary>
        bool IsSharingEquallyForAll { get; set; }

        /// <summary>
        ///     Продукты и их позиции для человека.
        /// </summary>
        ObservableCollection<IPersonPositionViewModel> Positions { get; }
    }
}
