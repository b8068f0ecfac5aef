using System;
using System.Windows.Input;
using SplitTheBill.Domain.Interfaces;
using SplitTheBill.ViewModels.Navigation;
using SplitTheBill.ViewModels.PCL.Checks.Products;
using SplitTheBill.ViewModels.PCL.Core;

namespace SplitTheBill.ViewModels.PCL.Checks
{
    /// <summary>
    ///     Вьюмодель редактирования счета.
    /// </summary>
    public interface IEditCheckViewModel : IViewModel, IDisposable
    {
        /// <summary>
        ///     Guid для счета.
        /// </summary>
        Guid Guid { get; }

        /// <summary>
        ///     Имя счета.
        /// </summary>
        string Name { get; set; }

        /// <summary>
        ///     Сумма по счету.
        /// </summary>
        double TotalSum { get; }

        /// <summary>
        ///     Есть скидка.
        /// </summary>
        bool HasDiscount { get; set; }

        /// <summary>
        ///     Скидка для счета.
        /// </summary>
        double Discount { get; set; }

        /// <summary>
        ///     Суна по счету с учетом скидки.
        /// </summary>
        double TotalSumWithDiscount { get; }

        /// <summary>
        ///     Текст о том, кто и сколько заплатил по счету.
        /// </summary>
        string WhoPaidText { get; }

        /// <summary>
        ///     Полный режим справки.
        /// </summary>
        bool IsExtendedApplicationMode { get; }

        /// <summary>
        ///     Ошибка, связанная со скидкой.
        /// </summary>
        IErrorViewModel DiscountErrorViewModel { get; }

        /// <summary>
        ///     Ошибка, связанная с именем счета.
        /// </summary>
        IErrorViewModel ErrorViewModel { get; }

        /// <summary>
        ///     Основная ошибка.
        /// </summary>
        IErrorViewModel MainErrorViewModel { get; }

        /// <summary>
        ///     Вьюмодель различных продуктов для счета.
        /// </summary>
        IProductsViewModel ProductsViewModel { get; }

        /// <summary>
        ///     Вьюмодель голосового ввода для продуктов счета.
        /// </summary>
        IAddProductViaVoiceViewModel VoiceViewModel { get; }

        /// <summary>
        ///     Комманда для перехода к диалогу "Кто и сколько заплатил по счету".
        /// </summary>
        ICommand OpenWhoPaidCommand { get; }

        /// <summary>
        ///     Начать редактирование.
        /// </summary>
        /// <returns>.</returns>
        /// <remarks>После редактирования необходимо сохранить объект с помощью <see cref="GetModel" /></remarks>
        IEditCheckViewModel Edit();

        /// <summary>
        ///     Получить доменную модель.
        /// </summary>
        /// <returns></returns>
        ICheck GetModel();

        /// <summary>
        ///     Запрос кто и сколько заплатил.
        /// </summary>
        event System.Action AskWhoPaid;

        /// <summary>
        ///     Диалог успешно закрыт.
        /// </summary>
        void FinishWhoPaidDialog();
    }
}
